/*
 * Tests the work files passed on the command line, "PI" or "NFE" followed by a path. Each file
 * fills the screen and the global properties and is deleted once the screen closes. The tests also
 * check that CarregaArquivoTrabalho reads from a path or from XML text. When the file is missing,
 * or the text has a different root element, it returns the given object instance unchanged.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelmeRix.VippDesktop.Business;
using MelmeRix.VippDesktop.Entities;
using MelmeRix.VippDesktop.Entities.ParserObjects;
using MelmeRix.VippDesktop.Entities.PI;
using Xunit;

namespace MelmeRix.VippDesktop.Tests
{
    public class TrabalhoTests
    {
        /// <summary>
        /// Holds one content item with quantity 2, inside a nested ItemConteudo element.
        /// </summary>
        private const string XmlNFe = "<DadosPostagemNFe><IdUsuario>91</IdUsuario><Site>http://service.example/nfe</Site>"
            + "<NotaFiscal><NrNotaFiscal>4711</NrNotaFiscal></NotaFiscal><VolumeObjeto><DeclaracaoConteudo><ItemConteudo>"
            + "<ItemConteudo><IdConteudo>1</IdConteudo><Quantidade>2</Quantidade></ItemConteudo>"
            + "</ItemConteudo></DeclaracaoConteudo></VolumeObjeto></DadosPostagemNFe>";

        [Fact]
        public void TelaPI_ListaOsEnviosEApagaOArquivoAoFechar()
        {
            string arquivo = Path.Combine(Ajuda.PastaTemporaria(), "pi.xml");
            File.WriteAllText(arquivo, "<XmlPI><IdUsuario>77</IdUsuario><lObjeto>"
                + "<ObjetoPI><Etiqueta>SS123456785BR</Etiqueta><FaleConosco>123</FaleConosco><TipoFaleConosco>2</TipoFaleConosco></ObjetoPI>"
                + "<ObjetoPI><Etiqueta>SS000000005BR</Etiqueta></ObjetoPI></lObjeto><ObjetoAtual>0</ObjetoAtual></XmlPI>");

            using (Form tela = Program.AbrirTela(new[] { "PI", arquivo }))
            {
                tela.Show();
                DataGridView grade = Ajuda.Controle<DataGridView>(tela, "grdObjetos");
                // Grid rows follow the file's object order.
                Assert.Equal(new object[] { "SS123456785BR", "SS000000005BR" }, grade.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal("77", PropriedadesGlobais.IdUsuario);
                // The interaction site address differs between the PI and NFE screens.
                Assert.StartsWith("https://faleconosco.correios.com.br/", PropriedadesGlobais.UrlSiteInteracao);

                // The file is deleted by closing the screen, so the check comes after the using
                // block.
                tela.Close();
            }
            Assert.False(File.Exists(arquivo));
        }

        [Fact]
        public void TelaNFE_CarregaOArquivoEApagaAoFechar()
        {
            string arquivo = Path.Combine(Ajuda.PastaTemporaria(), "nfe.xml");
            File.WriteAllText(arquivo, XmlNFe);
            // Cleared so that the later value 91 can only have come from the file.
            PropriedadesGlobais.IdUsuario = null;

            using (Form tela = Program.AbrirTela(new[] { "NFE", arquivo }))
            {
                tela.Show();
                Assert.Equal("91", PropriedadesGlobais.IdUsuario);
                Assert.StartsWith("http://www.nfe.fazenda.gov.br/", PropriedadesGlobais.UrlSiteInteracao);

                tela.Close();
            }
            Assert.False(File.Exists(arquivo));
        }

        [Fact]
        public void CarregaArquivoTrabalho_LeArquivoOuTextoEDevolveOObjetoSemArquivo()
        {
            VippBusiness negocio = new VippBusiness();
            string arquivo = Path.Combine(Ajuda.PastaTemporaria(), "nfe.xml");
            File.WriteAllText(arquivo, XmlNFe);

            // A missing file here would leave the object unchanged.
            DadosPostagemNFe doArquivo = negocio.CarregaArquivoTrabalho(new DadosPostagemNFe(), arquivo);
            Assert.Equal("4711", doArquivo.NotaFiscal.NrNotaFiscal);
            Assert.Equal(2, doArquivo.VolumeObjeto.DeclaracaoConteudo.ItemConteudo.Single().Quantidade);

            PropriedadesGlobais.IdUsuario = null;
            // With the text-first overload the XML is parsed from the string, and the global user
            // id is taken from it.
            DadosPostagemNFe doTexto = negocio.CarregaArquivoTrabalho(XmlNFe, new DadosPostagemNFe());
            Assert.Equal("http://service.example/nfe", doTexto.Site);
            Assert.Equal("91", PropriedadesGlobais.IdUsuario);

            DadosPostagemNFe postagem = new DadosPostagemNFe();
            // A path that does not exist returns the very instance passed in, for both the NFe and
            // PI types.
            Assert.Same(postagem, negocio.CarregaArquivoTrabalho(postagem, arquivo + ".falta"));
            XmlPI lPI = new XmlPI();
            Assert.Same(lPI, negocio.CarregaArquivoTrabalho(lPI, arquivo + ".falta"));
            // Text with another root element also returns the instance passed in.
            Assert.Same(postagem, negocio.CarregaArquivoTrabalho("<nao-e-postagem/>", postagem));
        }
    }
}
