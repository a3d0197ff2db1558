/*
 * Calls VippBusiness directly, with its HTTP traffic routed to the Servidor process. The test
 * checks PI upkeep, an NFe upload, an upload the service rejects, a release, a deletion and the
 * situation query.
 */
using System.IO;
using System.Linq;
using System.Net;
using MelmeRix.VippDesktop.Business;
using MelmeRix.VippDesktop.Entities;
using MelmeRix.VippDesktop.Entities.ParserObjects;
using MelmeRix.VippDesktop.Entities.PI;
using Xunit;

namespace MelmeRix.VippDesktop.Tests
{
    public class ServicoTests
    {
        [Fact]
        public void ChamadasDeNegocio_ChegamAoServico()
        {
            using (Servidor servidor = new Servidor("SS123456785BR;Cliente A;1\nSS000000005BR;Cliente B;2\n"))
            {
                VippBusiness negocio = new VippBusiness();
                PropriedadesGlobais.IdUsuario = "77";

                // A registered PI with a number ends in Conclusão; an error PI with no number ends
                // in PIComErro.
                ObjetoPI registrado = negocio.ManterInformacaoPI(new ObjetoPI { Etiqueta = "SS123456785BR", NrPI = "998877", PassosPI = PassosPI.PI_Registrado, MensagemGeracaoPI = "Registrada" });
                ObjetoPI semProtocolo = negocio.ManterInformacaoPI(new ObjetoPI { Etiqueta = "SS000000005BR", PassosPI = PassosPI.PI_Erro });
                Assert.Equal(PassosPI.Conclusão, registrado.PassosPI);
                Assert.Equal(PassosPI.PIComErro, semProtocolo.PassosPI);
                // The service prints each PI body after "PI: "; Esperar returns the earliest such
                // line, which is the first request.
                string pi = servidor.Esperar("PI: ");
                Assert.Contains("\"NrPI\":\"998877\",\"IdTipoPI\":8120,\"Conteudo\":\"Registrada\",\"Etiqueta\":\"SS123456785BR\"", pi);

                DadosPostagemNFe postagem = new DadosPostagemNFe { Site = "http://service.example/nfe/postagem" };
                postagem.NotaFiscal.NrNotaFiscal = "4711";
                negocio.SubirDadosNFe(postagem);
                // The service saves the first upload body as recebido_1.json in its folder.
                Assert.Contains("\"NrNotaFiscal\":\"4711\"", File.ReadAllText(Path.Combine(servidor.Pasta, "recebido_1.json")));

                // The service rejects this address, and the failure surfaces as a WebException.
                Assert.Throws<WebException>(() => negocio.SubirDadosNFe(new DadosPostagemNFe { Site = "http://service.example/api/v1/nfe" }));

                negocio.LiberarDownloadConhecimento("demo", "segredo", "SS123456785BR");
                negocio.DeleteConhecimento("demo", "segredo", "SS000000005BR");
                servidor.Esperar("Liberada: SS123456785BR");
                servidor.Esperar("Excluida: SS000000005BR");
                Assert.Empty(negocio.ConsultarGetSituacaoPostagem());
            }
        }
    }
}
