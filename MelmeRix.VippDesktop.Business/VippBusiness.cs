/*
 * Forwards each data operation to a new VippDataLayer created for that call, and loads saved work
 * from XML. The three CarregaArquivoTrabalho overloads deserialize either an XmlPI or a
 * DadosPostagemNFe, from a file path or from an XML string. On success, each copies the loaded
 * IdUsuario into the static PropriedadesGlobais.IdUsuario. The class holds no fields, so calls
 * need no particular order.
 */
using System;
using MelmeRix.VippDesktop.DataLayer;
using MelmeRix.VippDesktop.Entities.PI;
using System.ComponentModel;
using MelmeRix.VippDesktop.Entities.ValueObjects;
using MelmeRix.VippDesktop.Entities.ParserObjects;
using MelmeRix.VippDesktop.Entities;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

namespace MelmeRix.VippDesktop.Business
{
    public class VippBusiness : IDisposable
    {
        /// <summary>
        /// The class owns no fields, so suppressing finalization is the only work here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each forwarding method builds its own VippDataLayer and returns its result unchanged;
        /// nothing is cached between calls.
        /// </summary>
        public BindingList<AR> VerificaDisponibilidadeObjeto(BindingList<AR> lAR)
        {
            return new VippDataLayer().VerificaDisponibilidadeObjeto(lAR);
        }

        public List<SituacaoPostagem> ConsultarGetSituacaoPostagem()
        {
            return new VippDataLayer().ConsultarGetSituacaoPostagem();
        }

        public void LiberarDownloadConhecimento(string Usuario, string Senha, string Etiqueta)
        {
            new VippDataLayer().LiberarDownloadConhecimento(Usuario, Senha, Etiqueta);
        }

        public void DeleteConhecimento(string Usuario, string Senha, string Etiqueta)
        {
            new VippDataLayer().DeleteConhecimento(Usuario, Senha, Etiqueta);
        }

        public ObjetoPI ManterInformacaoPI(ObjetoPI oPI)
        {
            return new VippDataLayer().ManterInformacaoPI(oPI);
        }

        public void SubirDadosNFe(DadosPostagemNFe oPostagem)
        {
            new VippDataLayer().SubirDadosNFe(oPostagem);
        }

        /// <summary>
        /// On success this returns the deserialized object. On a missing file, bad XML or any other
        /// exception, the error is swallowed, the caller's lPI comes back as passed and the global
        /// IdUsuario keeps its old value.
        /// </summary>
        public XmlPI CarregaArquivoTrabalho(XmlPI lPI, String _ArquivoTrabalho)
        {
            try
            {
                XmlSerializer xmlserializer = new XmlSerializer(typeof(XmlPI));
                using (FileStream fs = new FileStream(_ArquivoTrabalho, FileMode.Open))
                {
                    lPI = (XmlPI)xmlserializer.Deserialize(fs);
                    PropriedadesGlobais.IdUsuario = lPI.IdUsuario;
                }
            }
            catch (FileNotFoundException)
            {
                _ArquivoTrabalho = String.Empty;
            }
            catch (Exception)
            {
            }
            return lPI;
        }

        /// <summary>
        /// The string comes first here, and the object comes first in the path overload, so
        /// argument order alone picks which overload runs.
        /// </summary>
        public DadosPostagemNFe CarregaArquivoTrabalho(String DadosArquivo, DadosPostagemNFe oPostagem)
        {
            try
            {
                XmlSerializer xmlserializer = new XmlSerializer(typeof(DadosPostagemNFe));
                // Malformed XML lands in the general catch, so the method returns oPostagem
                // exactly as passed in.
                using (TextReader fs = new StringReader(DadosArquivo))
                {
                    oPostagem = (DadosPostagemNFe)xmlserializer.Deserialize(fs);
                    PropriedadesGlobais.IdUsuario = oPostagem.IdUsuario;
                }
            }
            catch (FileNotFoundException)
            {
                DadosArquivo = String.Empty;
            }
            catch (Exception)
            {
            }
            return oPostagem;
        }

        /// <summary>
        /// FileMode.Open requires an existing file; a missing file or unreadable XML both return
        /// oPostagem unchanged.
        /// </summary>
        public DadosPostagemNFe CarregaArquivoTrabalho(DadosPostagemNFe oPostagem, String _NomeArquivoTrabalho)
        {
            try
            {
                XmlSerializer xmlserializer = new XmlSerializer(typeof(DadosPostagemNFe));
                using (FileStream fs = new FileStream(_NomeArquivoTrabalho, FileMode.Open))
                {
                    oPostagem = (DadosPostagemNFe)xmlserializer.Deserialize(fs);
                    // After this, anything reading PropriedadesGlobais.IdUsuario sees the user of
                    // the most recently loaded work file.
                    PropriedadesGlobais.IdUsuario = oPostagem.IdUsuario;
                }
            }
            catch (FileNotFoundException)
            {
                _NomeArquivoTrabalho = String.Empty;
            }
            catch (Exception)
            {
            }
            return oPostagem;
        }
    }
}
