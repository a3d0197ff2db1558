/*
 * Sends requests to a remote service and folds the replies back into the caller's objects. Most
 * methods build a POST with a JSON body that is written to the request stream before the response
 * is read. One method builds a SOAP envelope by hand, and another uses a RestSharp client that
 * carries its data only in headers. Credentials come from Globals or PropriedadesGlobais, and
 * where a token is used it is generated by PropriedadesGlobais.GerarTokenServico before the
 * request is built. Failures are caught inside each method, which then returns the input object or
 * an empty list, except SubirDadosNFe, which rethrows.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;
using MelmeRix.VippDesktop.Entities;
using MelmeRix.VippDesktop.Entities.ParserObjects;
using MelmeRix.VippDesktop.Entities.PI;
using MelmeRix.VippDesktop.Entities.ValueObjects;

namespace MelmeRix.VippDesktop.DataLayer
{
    /// <summary>
    /// Classe que realiza a interação com os serviços web
    /// </summary>
    public class VippDataLayer : IDisposable
    {
        #region Métodos
        /// <summary>
        /// Nothing is released here; the call only tells the runtime not to finalize this instance.
        /// </summary>
        public void Dispose() => GC.SuppressFinalize(this);

        /// <summary>
        /// Posts the numbers of the pending ARs to GetConhecimento and marks each AR the reply
        /// names as Inválido when StValido is 0, or Disponível otherwise. ARs with another status,
        /// and pending ones absent from the reply, keep their status. The same list instance is
        /// returned, changed in place, also when the call fails.
        /// </summary>
        public BindingList<AR> VerificaDisponibilidadeObjeto(BindingList<AR> lAR)
        {
            // The token is made before the try block, so an exception raised here reaches the
            // caller instead of being caught below.
            string tokenAcesso = PropriedadesGlobais.GerarTokenServico(Globals.Usr);

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://service.example/api/v1/conhecimento/GetConhecimento");
                request.ContentType = "application/json; charset=utf-8";
                request.Method = "POST";
                request.Headers.Add("Token", tokenAcesso);
                request.Headers.Add("UsrAR", Globals.Usr);
                request.Headers.Add("PwdAR", Globals.Pwd);

                // Milliseconds, so 65 seconds, applied to both GetRequestStream and GetResponse.
                request.Timeout = 65000;

                // Declares an anonymous type with the same member names and types as the one
                // assigned inside the using block, so json can be reassigned there and still read
                // after the block closes.
                var json = new { Usuario = "", ListaObjetos = new List<string>() };

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // Example: with three ARs of which two are Pendente, ListaObjetos holds those
                    // two numbers in list order.
                    json = new
                    {
                        Usuario = Globals.Usr,
                        ListaObjetos = lAR.Where(o => o.ArStatus.Equals(ArStatus.Pendente)).Select(o => o.NumeroAR).ToList(),
                    };

                    // MaxJsonLength is raised to int.MaxValue so a long list of numbers does not
                    // hit the serializer's default length limit.
                    string _json = new JavaScriptSerializer() { MaxJsonLength = int.MaxValue }.Serialize(json);

                    streamWriter.Write(_json);
                    streamWriter.Flush();
                }


                // The body has already been written at this point, so an empty list still opens
                // the request stream; only the response is skipped.
                if (json.ListaObjetos.Count > 0)
                {
                    using (var apiResponse = request.GetResponse() as HttpWebResponse)
                    {
                        StreamReader reader = new StreamReader(apiResponse.GetResponseStream());
                        string stringRetornoApi = reader.ReadToEnd();

                        List<RetornoApi> lretornoApi = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RetornoApi>>(stringRetornoApi);

                        foreach (var oRetornoApi in lretornoApi)
                        {
                            // Entries are matched by NumeroAR equal to IdentificadorExterno. When
                            // lAR holds the same number twice, only the first entry is updated.
                            if (oRetornoApi.StValido.Equals(0x0))
                                lAR.Where(o => o.NumeroAR.Equals(oRetornoApi.IdentificadorExterno)).FirstOrDefault().ArStatus = ArStatus.Inválido;
                            else
                                lAR.Where(o => o.NumeroAR.Equals(oRetornoApi.IdentificadorExterno)).FirstOrDefault().ArStatus = ArStatus.Disponível;

                        }

                    }
                }
                else
                {
                    // Nothing to ask: the request is dropped so its connection is released.
                    request.Abort();
                }

            }
            catch (WebException ex)
            {
                // A WebException carries a response when the server answered with an error status.
                // Its body is read and dropped, and the list is returned without the statuses from
                // this call.
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return lAR;
        }

        /// <summary>
        /// Lista as postagens pendentes de impressão (Etiqueta e ObservacaoUm).
        /// </summary>
        public List<SituacaoPostagem> ConsultarGetSituacaoPostagem()
        {
            // Starts as an empty list, so every caught failure returns an empty list rather than
            // null.
            List<SituacaoPostagem> lSituacao = new List<SituacaoPostagem>();
            string tokenAcesso = PropriedadesGlobais.GerarTokenServico(Globals.Usr);

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://service.example/api/v1/conhecimento/GetSituacaoPostagem");
                request.ContentType = "application/json; charset=utf-8";
                request.Method = "POST";
                request.Headers.Add("Token", tokenAcesso);
                request.Headers.Add("UsrAR", Globals.Usr);
                request.Headers.Add("PwdAR", Globals.Pwd);
                request.Timeout = 65000;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // The body carries only the user name; the password and token travel in the
                    // headers set above.
                    streamWriter.Write(Newtonsoft.Json.JsonConvert.SerializeObject(new { Usuario = Globals.Usr }));
                    streamWriter.Flush();
                }

                using (var apiResponse = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(apiResponse.GetResponseStream());
                    // The ?? keeps the empty list when the reply deserializes to null, as with a
                    // literal null body.
                    lSituacao = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SituacaoPostagem>>(reader.ReadToEnd()) ?? lSituacao;
                }
            }
            catch (WebException)
            {
            }
            catch (Exception)
            {
            }
            return lSituacao;
        }

        /// <summary>
        /// Sends one PI record to ManterInformacaoPI and returns the same object with PassosPI set
        /// from the reply: Conclusão for an entry with StValido 1, PIComErro for any other value or
        /// on any caught failure. With several reply entries the last one decides; with an empty
        /// list PassosPI is left as it was.
        /// </summary>
        public ObjetoPI ManterInformacaoPI(ObjetoPI oPI)
        {
            // Uses PropriedadesGlobais.IdUsuario for both the token and the UsrAR header, and
            // sends no PwdAR header.
            string tokenAcesso = PropriedadesGlobais.GerarTokenServico(PropriedadesGlobais.IdUsuario);

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://service.example/api/v1/PI/ManterInformacaoPI");
                request.ContentType = "application/json; charset=utf-8";
                request.Method = "POST";
                request.Headers.Add("Token", tokenAcesso);
                request.Headers.Add("UsrAR", PropriedadesGlobais.IdUsuario);
                request.Timeout = 65000;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // IdTipoPI follows PassosPI: CriaçãoPI_Mensageria gives 8090, CriaçãoPI_Manual
                    // 8115, CriaçãoPI_MensageriaAutomatica 8091, any other step 8120. Conteudo is
                    // MensagemPI only for CriaçãoPI_Mensageria and MensagemGeracaoPI otherwise;
                    // for example, a PI in CriaçãoPI_Manual sends 8115 with MensagemGeracaoPI.
                    var _json = new
                    {
                        NrPI = oPI.NrPI,
                        IdTipoPI = oPI.PassosPI.Equals(Entities.PassosPI.CriaçãoPI_Mensageria) ? 8090 :
                                    oPI.PassosPI.Equals(Entities.PassosPI.CriaçãoPI_Manual) ? 8115 :
                                    oPI.PassosPI.Equals(Entities.PassosPI.CriaçãoPI_MensageriaAutomatica) ? 8091 : 8120,
                        Conteudo = oPI.PassosPI.Equals(Entities.PassosPI.CriaçãoPI_Mensageria) ? oPI.MensagemPI : oPI.MensagemGeracaoPI,
                        Etiqueta = oPI.Etiqueta,
                        DtGeracaoPI = oPI.DtGeracaoPI,
                        MotivoPI = oPI.MotivoPI,
                        ConteudoPI = oPI.ConteudoPI,
                        EmailRemetente = oPI.EmailRemetente,
                    };

                    streamWriter.Write(Newtonsoft.Json.JsonConvert.SerializeObject(_json));
                    streamWriter.Flush();
                }

                using (var apiResponse = request.GetResponse() as HttpWebResponse)
                {
                    StreamReader reader = new StreamReader(apiResponse.GetResponseStream());
                    var stringRetornoApi = reader.ReadToEnd();

                    List<RetornoApi> lretornoApi = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RetornoApi>>(stringRetornoApi);

                    foreach (var oRetornoApi in lretornoApi)
                    {
                        if (oRetornoApi.StValido.Equals(0x1))
                        {
                            oPI.PassosPI = Entities.PassosPI.Conclusão;
                        }
                        else
                        {
                            oPI.PassosPI = Entities.PassosPI.PIComErro;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // Set before the error body is read, so the object is marked failed whether or not
                // the server sent a body.
                oPI.PassosPI = Entities.PassosPI.PIComErro;
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception)
            {
                oPI.PassosPI = Entities.PassosPI.PIComErro;
            }
            return oPI;
        }

        /// <summary>
        /// Metodo para liberar o conhecimento baixado para permitir o envio de e-mail.
        /// </summary>
        /// <param name="Usuario">Id Usuario</param>
        /// <param name="Senha">Token</param>
        /// <param name="Etiqueta">Etiqueta do Conhecimento</param>
        public void LiberarDownloadConhecimento(string Usuario, string Senha, string Etiqueta)
        {
            // The envelope is built as text and then parsed into this document, so Save can write
            // it to the request stream. Text that is not well-formed XML makes LoadXml throw,
            // which the outer catch absorbs before anything is sent.
            XmlDocument soapEnvelopeXml = new XmlDocument();

            try
            {
                var webserv = "http://service.example/PostagemVipp.asmx";

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(webserv);
                webRequest.Accept = "gzip,deflate";
                webRequest.ContentType = "text/xml;charset=UTF-8";
                webRequest.Headers.Add("SOAPAction", "http://ws.example/LiberarDownloadConhecimento");
                webRequest.Method = "POST";
                webRequest.Host = "service.example";
                webRequest.Timeout = 10000;

                StringBuilder stringSOAP = new StringBuilder();
                stringSOAP.Append("<?xml version=\"1.0\"?>");
                stringSOAP.Append("<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:vis=\"http://ws.example/\">");
                stringSOAP.Append("<soap:Header/><soap:Body><vis:LiberarDownloadConhecimento><vis:LiberarPostagem><vis:PerfilVipp><vis:Usuario>");
                // SecurityElement.Escape replaces <, >, &, quotes and apostrophes with entities,
                // so user values cannot break the envelope's structure.
                stringSOAP.Append(SecurityElement.Escape(Usuario));
                stringSOAP.Append("</vis:Usuario><vis:Token>");
                stringSOAP.Append(SecurityElement.Escape(Senha));
                stringSOAP.Append("</vis:Token><vis:IdPerfil>");
                // IdPerfil is filled only for the user wsdemo; for any other user the element is
                // sent empty. A null Usuario throws here and is caught by the outer handler, so no
                // request is sent.
                if (Usuario.Equals("wsdemo"))
                {
                    stringSOAP.Append("14898");
                };

                stringSOAP.Append("</vis:IdPerfil></vis:PerfilVipp><vis:Etiqueta>");
                stringSOAP.Append(SecurityElement.Escape(Etiqueta));
                stringSOAP.Append("</vis:Etiqueta></vis:LiberarPostagem></vis:LiberarDownloadConhecimento></soap:Body></soap:Envelope>");

                soapEnvelopeXml.LoadXml(stringSOAP.ToString());

                webRequest.Timeout = 10000;
                try
                {
                    using (Stream stream = webRequest.GetRequestStream())
                    {
                        soapEnvelopeXml.Save(stream);
                    }
                    using (WebResponse respost = webRequest.GetResponse())
                    {
                        using (StreamReader rd = new StreamReader(respost.GetResponseStream()))
                        {
                            // The reply is read to the end and discarded; the method reports
                            // neither success nor failure to its caller.
                            rd.ReadToEnd();
                        }
                    }
                }
                catch (WebException)
                {
                }
                catch (Exception)
                {
                }
            }
            catch (WebException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Metodo para excluir o conhecimento baixado para não subir na nuvem novamente.
        /// </summary>
        /// <param name="Usuario">Id Usuario</param>
        /// <param name="Senha">Token</param>
        /// <param name="Etiqueta">Etiqueta do Conhecimento</param>
        public void DeleteConhecimento(string Usuario, string Senha, string Etiqueta)
        {
            // Sends the user, token and label as headers with an empty body. The result of Execute
            // is not kept, and the method returns nothing either way.
            try
            {
                var client = new RestClient("http://service.example/api/v1/conhecimento/DeleteConhecimento");
                var request = new RestRequest { Method = Method.Post };
                request.AddHeader("Usuario", Usuario);
                request.AddHeader("Token", Senha);
                request.AddHeader("Etiqueta", Etiqueta);
                request.Timeout = -1;
                // Attaches an empty text/plain body, so the POST carries a body even though all
                // its data is in the headers.
                request.AddParameter("text/plain", "", ParameterType.RequestBody);
                client.Execute(request);
            }
            catch (WebException)
            {
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region SubirDadosNFe
        /// <summary>
        /// Metodo para subir as postagens realizadas para Nota Fiscal
        /// </summary>
        /// <param name="oPostagem">Dados da Nota Fiscal</param>
        public void SubirDadosNFe(DadosPostagemNFe oPostagem)
        {
            try
            {
                // The target URL comes from the posting itself, and the whole object, Site
                // included, is serialized as the body. No token or credential headers are added.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create($"{oPostagem.Site}");
                request.ContentType = "application/json; charset=utf-8";
                request.Method = "POST";
                request.Timeout = 65000;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(Newtonsoft.Json.JsonConvert.SerializeObject(oPostagem));
                    streamWriter.Flush();
                }

                using (var apiResponse = request.GetResponse() as HttpWebResponse)
                {
                    // The body is read only on 200; any other success status closes the response
                    // without reading it.
                    if (apiResponse.StatusCode.Equals(HttpStatusCode.OK))
                    {
                        StreamReader reader = new StreamReader(apiResponse.GetResponseStream());
                        reader.ReadToEnd();
                    }
                }

            }
            catch (WebException ex)
            {
                // The error body is read and dropped before the exception is rethrown.
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var reader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            reader.ReadToEnd();
                        }
                    }
                }
                // The caller must know the posting did not reach the site.
                throw;
            }
            catch (Exception)
            {
                // Other exceptions are rethrown as well, such as one from WebRequest.Create when
                // Site is null or not a valid URI.
                throw;
            }
        }
        #endregion
    }
}
