// Stand-in for the service the program talks to (http://service.example/...) and for the PDF
// service (v1/ar/consultar). Its data is a folder: postagens.txt, one posting a line as
// ETIQUETA;OBSERVACAO;FILA[;aninhado], and ETIQUETA.pdf for each posting that has a PDF (a fourth
// field "aninhado" answers its PDF in the nested form, an array of file lists). It keeps its state
// in memory as it answers and prints each change. The service's sign-in is not rebuilt: where a
// Token is sent, it only asks that one is there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServicoVipp
{
    public class Postagem
    {
        public string Etiqueta { get; set; }
        public string ObservacaoUm { get; set; }
        [JsonIgnore] public string Fila { get; set; }
        [JsonIgnore] public bool Aninhado { get; set; }
        [JsonIgnore] public bool Liberada { get; set; }
    }

    public class Servico
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string pasta;
        private int recebidos;

        private readonly List<Postagem> postagens = new List<Postagem>();
        private readonly List<string> excluidas = new List<string>();

        public Servico(int porta, string pasta)
        {
            this.pasta = pasta;
            string arquivo = Path.Combine(pasta, "postagens.txt");
            if (File.Exists(arquivo))
            {
                foreach (string linha in File.ReadAllLines(arquivo).Where(l => l.Trim().Length > 0))
                {
                    string[] campos = linha.Split(';');
                    postagens.Add(new Postagem { Etiqueta = campos[0], ObservacaoUm = campos[1], Fila = campos.Length > 2 ? campos[2] : "0", Aninhado = campos.Length > 3 && campos[3] == "aninhado" });
                }
            }
            listener.Prefixes.Add("http://*:" + porta + "/");
        }

        public static void Main(string[] args)
        {
            Servico servico = new Servico(int.Parse(args[0]), args[1]);
            servico.listener.Start();
            Console.WriteLine("Servico ouvindo na porta " + args[0]);
            while (true)
            {
                servico.Atender(servico.listener.GetContext());
            }
        }

        private IEnumerable<Postagem> Pendentes => postagens.Where(p => !p.Liberada && !excluidas.Contains(p.Etiqueta));

        private void Atender(HttpListenerContext contexto)
        {
            HttpListenerRequest req = contexto.Request;
            string corpo = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            string caminho = req.Url.AbsolutePath;
            int status = 200;
            string resposta = string.Empty;
            bool temToken = !string.IsNullOrEmpty(req.Headers["Token"]);

            try
            {
                if (caminho.EndsWith("/v1/ar/consultar"))
                {
                    Postagem postagem = Pendentes.FirstOrDefault(p => p.Etiqueta == req.QueryString["objeto"]);
                    string pdf = postagem == null ? null : Path.Combine(pasta, postagem.Etiqueta + ".pdf");
                    if (pdf != null && File.Exists(pdf))
                    {
                        var arquivo = new { arquivo = Convert.ToBase64String(File.ReadAllBytes(pdf)), extensao = ".PDF", fila = postagem.Fila };
                        resposta = postagem.Aninhado ? JsonConvert.SerializeObject(new[] { new[] { arquivo } }) : JsonConvert.SerializeObject(new { arsFiles = new[] { arquivo } });
                    }
                    else
                    {
                        resposta = JsonConvert.SerializeObject(new { arquivo = string.Empty, extensao = string.Empty, fila = "0" });
                    }
                }
                else if (caminho.EndsWith("/PostagemVipp.asmx"))
                {
                    XmlDocument envelope = new XmlDocument();
                    envelope.LoadXml(corpo);
                    string etiqueta = envelope.GetElementsByTagName("Etiqueta", "http://ws.example/")[0]?.InnerText;
                    string token = envelope.GetElementsByTagName("Token", "http://ws.example/")[0]?.InnerText;
                    Postagem postagem = postagens.FirstOrDefault(p => p.Etiqueta == etiqueta);
                    // The service dispatches a text/xml SOAP call by its SOAPAction header.
                    if (req.Headers["SOAPAction"]?.Trim('"') != "http://ws.example/LiberarDownloadConhecimento" || string.IsNullOrEmpty(token) || postagem == null)
                    {
                        status = 500;
                    }
                    else
                    {
                        postagem.Liberada = true;
                        Console.WriteLine("Liberada: " + etiqueta);
                    }
                    resposta = "<?xml version=\"1.0\"?><soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body/></soap:Envelope>";
                }
                else if (!temToken && caminho.Contains("/api/v1/"))
                {
                    status = 401;
                }
                else if (caminho.EndsWith("/conhecimento/GetSituacaoPostagem"))
                {
                    resposta = JsonConvert.SerializeObject(Pendentes.ToList());
                }
                else if (caminho.EndsWith("/conhecimento/DeleteConhecimento"))
                {
                    string etiqueta = req.Headers["Etiqueta"];
                    excluidas.Add(etiqueta);
                    Console.WriteLine("Excluida: " + etiqueta);
                }
                else if (caminho.EndsWith("/conhecimento/GetConhecimento"))
                {
                    var objetos = JObject.Parse(corpo)["ListaObjetos"].Select(o => (string)o);
                    resposta = JsonConvert.SerializeObject(objetos.Select(o => new
                    {
                        StValido = postagens.Any(p => p.Etiqueta == o && !excluidas.Contains(o)) ? 1 : 0,
                        IdentificadorExterno = o
                    }));
                }
                else if (caminho.EndsWith("/PI/ManterInformacaoPI"))
                {
                    JObject pi = JObject.Parse(corpo);
                    Console.WriteLine("PI: " + pi.ToString(Newtonsoft.Json.Formatting.None));
                    bool valido = !string.IsNullOrEmpty((string)pi["NrPI"]) && !string.IsNullOrEmpty((string)pi["Etiqueta"]);
                    resposta = JsonConvert.SerializeObject(new[] { new { StValido = valido ? 1 : 0, IdentificadorExterno = (string)pi["Etiqueta"] } });
                }
                else if (req.HttpMethod == "POST")
                {
                    string arquivo = Path.Combine(pasta, "recebido_" + (++recebidos) + ".json");
                    File.WriteAllText(arquivo, corpo);
                    Console.WriteLine("Recebido " + caminho + ": " + arquivo);
                }
                else
                {
                    status = 404;
                }
            }
            catch (Exception ex)
            {
                status = 500;
                resposta = ex.Message;
                Console.WriteLine("Erro em " + caminho + ": " + ex.Message);
            }

            byte[] bytes = Encoding.UTF8.GetBytes(resposta);
            contexto.Response.StatusCode = status;
            contexto.Response.ContentType = resposta.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json; charset=utf-8";
            contexto.Response.ContentLength64 = bytes.Length;
            contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
            contexto.Response.Close();
        }
    }
}
