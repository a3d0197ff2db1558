/*
 * Holds a PI work file in memory: XmlPI carries the user id, the list of ObjetoPI shipments and
 * ObjetoAtual, an index into that list, and each ObjetoPI carries one shipment's form answers, the
 * step it has reached and the result of generating its inquiry. Every ObjetoPI string starts empty
 * rather than null, while XmlPI.IdUsuario starts null.
 */
using System;
using System.Collections.Generic;

namespace MelmeRix.VippDesktop.Entities.PI
{
    /// <summary>
    /// The PI work file: the shipments to inquire about and the one in progress.
    /// </summary>
    public class XmlPI
    {
        public string IdUsuario { get; set; }
        public List<ObjetoPI> lObjeto { get; set; } = new List<ObjetoPI>();
        public int ObjetoAtual { get; set; }
    }

    public class ObjetoPI
    {
        public string Etiqueta { get; set; } = string.Empty;
        public string FaleConosco { get; set; } = string.Empty;
        /// <summary>
        /// 2 selects the subject first (codMotivoAssunto); any other value loads the submotives.
        /// </summary>
        public int TipoFaleConosco { get; set; }
        public string TipoPI { get; set; } = string.Empty;
        public string MotivoPI { get; set; } = string.Empty;
        public string ConteudoPI { get; set; } = string.Empty;
        public string MensagemPI { get; set; } = string.Empty;
        public string NrContrato { get; set; } = string.Empty;
        public string NrCartao { get; set; } = string.Empty;
        public string NomeEmpresa { get; set; } = string.Empty;
        public string DocumentoRemetente { get; set; } = string.Empty;
        public string TelefoneRemetente { get; set; } = string.Empty;
        public string EmailRemetente { get; set; } = string.Empty;
        public string NomeDestinatario { get; set; } = string.Empty;
        public string DocumentoDestinatario { get; set; } = string.Empty;
        public string IdEmbalagem { get; set; } = string.Empty;
        /// <summary>
        /// No initializer, so a new ObjetoPI starts at PI_Inicio, the enum's first member and value
        /// 0.
        /// </summary>
        public PassosPI PassosPI { get; set; }
        public string NrPI { get; set; } = string.Empty;
        public string MensagemGeracaoPI { get; set; } = string.Empty;
        /// <summary>
        /// Stays DateTime.MinValue until something sets it.
        /// </summary>
        public DateTime DtGeracaoPI { get; set; }
    }
}
