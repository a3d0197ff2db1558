using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelmeRix.VippDesktop.Entities;
using MelmeRix.VippDesktop.Entities.ValueObjects;
using Xunit;
using ZXing;
using ZXing.Common;

namespace MelmeRix.VippDesktop.Tests
{
    public class ARTests
    {
        /// <summary>
        /// With no code it saves an empty 60x40 image holding no barcode; with a code it draws that
        /// code as CODE_128. The content is PNG whatever the extension, so the .jpg and .SGD files
        /// here are really PNG.
        /// </summary>
        private static void SalvarImagem(string caminho, string codigoDeBarras = null)
        {
            using (Bitmap imagem = codigoDeBarras == null ? new Bitmap(60, 40)
                : new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = new EncodingOptions { Width = 420, Height = 120, Margin = 20 } }.Write(codigoDeBarras))
            {
                imagem.Save(caminho, ImageFormat.Png);
            }
        }

        [Fact]
        public void ReconheceCodigoAR_PeloNomeOuPeloCodigoDeBarras()
        {
            string pasta = Ajuda.PastaTemporaria();
            SalvarImagem(Path.Combine(pasta, "SS123456785BR.jpg"));
            SalvarImagem(Path.Combine(pasta, "SS000000080.jpg"));
            SalvarImagem(Path.Combine(pasta, "SS000000000BR.png"), "SS876543216BR");
            SalvarImagem(Path.Combine(pasta, "recibo.jpg"));
            SalvarImagem(Path.Combine(pasta, "scan001.jpg"), "SS000000005BR");
            File.WriteAllText(Path.Combine(pasta, "LEIAME"), "texto");

            // Keyed by file name without extension; backslashes become slashes first because
            // GetFileNameWithoutExtension splits only on the running system's separators.
            var lista = new ARUtil().ReconheceCodigoAR(pasta).ToDictionary(ar => Path.GetFileNameWithoutExtension(ar.CaminhoImagem.Replace('\\', '/')));

            // Five images give five entries; LEIAME gives none.
            Assert.Equal(5, lista.Count);
            Assert.Equal(ArStatus.Pronto, lista["SS123456785BR"].ArStatus);
            // A name with a valid check digit but no suffix still counts: digits 00000008 give 8 x
            // 7 = 56, 56 mod 11 = 1, so check digit 0, and the code is completed to SS000000080BR
            // while the file keeps its name.
            Assert.Equal("SS000000080BR", lista["SS000000080"].NumeroAR);
            Assert.Equal(ArStatus.Pronto, lista["SS000000080"].ArStatus);
            // The .png name fails its check digit (all zeros give remainder 0, so 5, not 0), so
            // the code comes from the barcode and the file is expected renamed to
            // SS876543216BR.jpg.
            Assert.Equal(ArStatus.Pronto, lista["SS876543216BR"].ArStatus);
            Assert.True(File.Exists(Path.Combine(pasta, "SS876543216BR.jpg")));
            Assert.False(File.Exists(Path.Combine(pasta, "SS000000000BR.png")));
            Assert.Equal(ArStatus.Erro, lista["recibo"].ArStatus);
            Assert.Equal(ArStatus.Pronto, lista["SS000000005BR"].ArStatus);
            Assert.False(File.Exists(Path.Combine(pasta, "scan001.jpg")));
        }

        /// <summary>
        /// Worked case: digits 1 to 8 weighted 8 6 4 2 3 5 9 7 sum to 204, 204 mod 11 = 6, and 11 -
        /// 6 = 5, the check digit. The last two cases fail the pattern before any sum is made.
        /// </summary>
        [Theory]
        [InlineData("SS123456785BR", true)]
        [InlineData("SS000000005BR", true)]
        [InlineData("SS000000080BR", true)]
        [InlineData("SS123456784BR", false)]
        [InlineData("SS000000000BR", false)]
        [InlineData("SS000000085BR", false)]
        [InlineData("SS12345678BR", false)]
        [InlineData("S1123456785BR", false)]
        public void ValidaEtiqueta_ConfereODigito(string etiqueta, bool valida)
        {
            Assert.Equal(valida, new Validador().ValidaEtiqueta(etiqueta));
        }

        [Fact]
        public void ImportarArquivoDeRetorno_CopiaAsImagensECarregaATelaAR()
        {
            string pasta = Ajuda.PastaTemporaria();
            string digitalizados = Path.Combine(Application.StartupPath, "Digitalizados");
            SalvarImagem(Path.Combine(pasta, "IMG000001.SGD"));
            SalvarImagem(Path.Combine(pasta, "IMG000002.SGD"));
            string retorno = Path.Combine(pasta, "retorno.txt");
            // Each record is fixed width: a six-character prefix, the 13-character code, a
            // dd/MM/yyyy date, 22 spaces and the image name.
            Func<string, string, string> linha = (codigo, imagem) => "000001" + codigo + "25/12/2024" + new string(' ', 22) + imagem;
            // The third record names IMG000009, which has no image, so the screen counts 3 records
            // but only 2 matching images.
            File.WriteAllLines(retorno, new[] { linha("SS123456785BR", "IMG000001"), linha("SS000000005BR", "IMG000002"), linha("SS000000080BR", "IMG000009") });

            using (TelaAR telaAR = new TelaAR())
            using (TelaImportarImagensARDigital tela = new TelaImportarImagensARDigital { MyParent = telaAR })
            {
                tela.Show();
                Ajuda.Controle<TextBox>(tela, "txtLocalImagens").Text = pasta;
                Ajuda.Controle<TextBox>(tela, "txtCaminhoArquivo").Text = retorno;
                Assert.Equal("Registros: 3", Ajuda.Controle<Label>(tela, "lblRegistros").Text);
                Assert.Equal("Imagens X Arquivo: 2", Ajuda.Controle<Label>(tela, "lblImagensXArquivo").Text);
                ProgressBar barra = Ajuda.Controle<ProgressBar>(tela, "BarraDeProgresso");

                Ajuda.Controle<Button>(tela, "cmdImportar").PerformClick();

                // Only the two records with images load, in file order, with the record's date as
                // DtBaixa and each image copied to Digitalizados as a .jpg named by its code.
                Assert.Equal(new[] { "SS123456785BR", "SS000000005BR" }, telaAR.lstARs.Select(ar => ar.NumeroAR));
                Assert.All(telaAR.lstARs, ar => Assert.Equal(new DateTime(2024, 12, 25), ar.DtBaixa));
                Assert.True(File.Exists(Path.Combine(digitalizados, "SS123456785BR.jpg")));
                Assert.True(File.Exists(Path.Combine(digitalizados, "SS000000005BR.jpg")));
                Assert.Equal(2, barra.Value);
            }
            // Removed so that later runs and other tests start without these files in the shared
            // folder.
            File.Delete(Path.Combine(digitalizados, "SS123456785BR.jpg"));
            File.Delete(Path.Combine(digitalizados, "SS000000005BR.jpg"));
        }

        [Fact]
        public void ImportarArquivoDeRetorno_ErroMantemOAviso_CancelarNaoCarregaNada()
        {
            string pasta = Ajuda.PastaTemporaria();
            SalvarImagem(Path.Combine(pasta, "IMG000001.SGD"));
            string retorno = Path.Combine(pasta, "retorno.txt");
            // The date 99/99/9999 cannot be read, which makes the first import fail.
            File.WriteAllText(retorno, "000001SS876543216BR99/99/9999" + new string(' ', 22) + "IMG000001\n");

            using (TelaAR telaAR = new TelaAR())
            using (TelaImportarImagensARDigital tela = new TelaImportarImagensARDigital { MyParent = telaAR })
            {
                tela.Show();
                Ajuda.Controle<TextBox>(tela, "txtLocalImagens").Text = pasta;
                Ajuda.Controle<TextBox>(tela, "txtCaminhoArquivo").Text = retorno;
                Ajuda.Controle<Button>(tela, "cmdImportar").PerformClick();

                Assert.True(tela.Visible);
                Assert.StartsWith("Não foi possível ler o Arquivo selecionado.", Ajuda.Controle<Label>(tela, "lblRegistros").Text);
                // Removed so the last assertion can pass only if the cancelled import copied
                // nothing.
                File.Delete(Path.Combine(Application.StartupPath, "Digitalizados", "SS876543216BR.jpg"));
                File.WriteAllText(retorno, "000001SS876543216BR25/12/2024" + new string(' ', 22) + "IMG000001\n");
                // BeginInvoke queues the Cancel click instead of running it now, so it fires only
                // once the form's messages are processed, with the import already started; the
                // test then expects nothing loaded and no image copied.
                tela.BeginInvoke(new Action(() => Ajuda.Controle<Button>(tela, "cmdCancelar").PerformClick()));

                Ajuda.Controle<Button>(tela, "cmdImportar").PerformClick();

                Assert.Empty(telaAR.lstARs);
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "Digitalizados", "SS876543216BR.jpg")));
            }
        }

        [Fact]
        public void ImportarArquivoDeRetorno_PastaInexistenteMostraAviso()
        {
            using (TelaImportarImagensARDigital tela = new TelaImportarImagensARDigital { MyParent = new TelaAR() })
            {
                tela.Show();
                // A folder that does not exist must show the red warning and disable the import
                // button at once, before any click.
                Ajuda.Controle<TextBox>(tela, "txtLocalImagens").Text = "/nao/existe";
                Label lblImagens = Ajuda.Controle<Label>(tela, "lblImagens");
                Assert.Equal("O Diretório informado não existe.", lblImagens.Text);
                Assert.Equal(Color.Red, lblImagens.ForeColor);
                Assert.False(Ajuda.Controle<Button>(tela, "cmdImportar").Enabled);
            }
        }

        [Fact]
        public void VerificarDisponibilidade_PelaTelaAR()
        {
            using (Servidor servidor = new Servidor("SS123456785BR;Cliente A;1\n"))
            using (TelaAR tela = (TelaAR)Program.AbrirTela(new string[0]))
            {
                tela.Show();
                // With nothing pending the request must not hold its connection, or the check
                // below waits for one to time out.
                Stopwatch relogio = Stopwatch.StartNew();
                for (int i = 0; i < 3; i++)
                {
                    Ajuda.Controle<Button>(tela, "btnVerificar").PerformClick();
                }
                tela.lstARs.Add(new AR { NumeroAR = "SS123456785BR", ArStatus = ArStatus.Pendente });
                tela.lstARs.Add(new AR { NumeroAR = "SS000000005BR", ArStatus = ArStatus.Pendente });

                Ajuda.Controle<Button>(tela, "btnVerificar").PerformClick();

                // The bound covers all four clicks, the three empty checks included.
                Assert.True(relogio.Elapsed < TimeSpan.FromSeconds(30));

                Assert.Equal(ArStatus.Disponível, tela.lstARs[0].ArStatus);
                Assert.Equal(ArStatus.Inválido, tela.lstARs[1].ArStatus);
            }
        }
    }
}
