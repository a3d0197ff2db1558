/*
 * Passes the PDF screen's three requests to a new VippBusiness on each call: the list of pending
 * postings, and releasing or deleting one posting by its tracking code, the last two sent with the
 * AR service credentials that Program loads into Globals at the start.
 */
using System.Collections.Generic;
using MelmeRix.VippDesktop.Business;
using MelmeRix.VippDesktop.Entities;
using MelmeRix.VippDesktop.Entities.ValueObjects;

namespace MelmeRix.VippDesktop.MelmeRix.VippDesktop.Util
{
    /// <summary>
    /// The PDF screen's calls to the service, through the business layer.
    /// </summary>
    public class PdfController
    {
        public List<SituacaoPostagem> ConsultarGetSituacaoPostagem()
        {
            return new VippBusiness().ConsultarGetSituacaoPostagem();
        }

        public void LiberarDownloadConhecimento(string Etiqueta)
        {
            new VippBusiness().LiberarDownloadConhecimento(Globals.Usr, Globals.Pwd, Etiqueta);
        }

        public void DeleteConhecimento(string Etiqueta)
        {
            new VippBusiness().DeleteConhecimento(Globals.Usr, Globals.Pwd, Etiqueta);
        }
    }
}
