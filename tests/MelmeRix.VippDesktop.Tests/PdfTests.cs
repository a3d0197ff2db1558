/*
 * UI tests for the "PDF" screen that Program.AbrirTela opens. Each test stores settings through
 * Configuracao and starts a Servidor with postings and PDFs, then drives the grid and buttons. The
 * tests check the merged PDF for each print type, the success and failure CSV logs, the PDFs moved
 * to Pdfs\Enviados, and the Liberada and Excluida lines the service prints. Configuracao values
 * outlive a screen, as the last test shows by reopening it, so every test calls Configurar before
 * opening the screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

namespace MelmeRix.VippDesktop.Tests
{
    public class PdfTests
    {
        /// <summary>
        /// Rows keep this order; the first test asserts the third field 1 shows as "Normal" and 2
        /// as "Colorida", and the fourth posting, which has no PDF, shows as "Objeto Não
        /// Encontrado".
        /// </summary>
        private const string Postagens = "SS123456785BR;Cliente A;1\nSS000000005BR;Cliente B;2\nSS000000080BR;Cliente C;1\nSS876543216BR;Cliente D;0\n";
        /// <summary>
        /// Opening the screen puts the downloaded PDFs here, named with an upper-case .PDF
        /// extension.
        /// </summary>
        private static readonly string PastaPdfs = Path.Combine(Application.StartupPath, "Pdfs");

        private static void Configurar(string saidaNormal, string saidaColor)
        {
            Configuracao configuracao = new Configuracao();
            configuracao.Set("Usuario", "demo");
            configuracao.Set("Senha", "segredo");
            configuracao.Set("UrlApiEvteMex", "http://service.example/v1/ar/consultar?objeto=");
            configuracao.Set("LocalSaidaNormal", saidaNormal);
            configuracao.Set("LocalSaidaColor", saidaColor);
            // Stored as 0, the limit is shown as 500 on the screen, as the last test asserts.
            configuracao.Set("QtdObjetos", "0");
        }

        private static Servidor Servidor()
        {
            // The third posting gets a single page while the others get two, which is what makes
            // it drop out of the Normal merge.
            return new Servidor(Postagens, ("SS123456785BR", 2), ("SS000000005BR", 2), ("SS000000080BR", 1));
        }

        /// <summary>
        /// Columns used: 0 is the selection box, 1 the label, 4 the print type and 5 the status.
        /// </summary>
        private static IEnumerable<object> Coluna(DataGridView grade, int coluna)
        {
            return grade.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[coluna].Value);
        }

        private static IEnumerable<string> Informados(Servidor servidor)
        {
            // Only release and deletion reports, in the order the service printed them.
            return servidor.Linhas.Where(l => l.StartsWith("Liberada: ") || l.StartsWith("Excluida: "));
        }

        private static string Unico(string pasta, string padrao)
        {
            // Single makes a leftover or duplicate output fail, which is why each test writes to
            // fresh temp folders.
            return Directory.GetFiles(pasta, padrao).Single();
        }

        [Fact]
        public void Processar_JuntaOsPdfsGravaOsLogsEInformaOServico()
        {
            string saidaNormal = Ajuda.PastaTemporaria();
            string saidaColor = Ajuda.PastaTemporaria();
            string enviados = Path.Combine(PastaPdfs, "Enviados");
            Configurar(saidaNormal, saidaColor);
            // Removed so the later listing holds only the files this run moves.
            if (Directory.Exists(enviados))
            {
                Directory.Delete(enviados, true);
            }

            using (Servidor servidor = Servidor())
            using (Form tela = Program.AbrirTela(new[] { "PDF" }))
            {
                tela.Show();
                DataGridView grade = Ajuda.Controle<DataGridView>(tela, "grdPostagens");
                Assert.Equal(new object[] { "Normal", "Colorida", "Normal", "Objeto Não Encontrado" }, Coluna(grade, 4));
                Assert.Equal("Aguardando Processamento", Coluna(grade, 5).First());
                Assert.True(File.Exists(Path.Combine(PastaPdfs, "SS000000080BR.PDF")));

                // Each select button replaces the previous selection, and no button ever ticks the
                // not-found row.
                Ajuda.Controle<Button>(tela, "SelecionarPB").PerformClick();
                Assert.Equal(new object[] { true, false, true, false }, Coluna(grade, 0));
                Ajuda.Controle<Button>(tela, "SelecionarColor").PerformClick();
                Assert.Equal(new object[] { false, true, false, false }, Coluna(grade, 0));
                Ajuda.Controle<Button>(tela, "SelecionarTodos").PerformClick();
                Assert.Equal(new object[] { true, true, true, false }, Coluna(grade, 0));

                // Processing is run through ResponderMensagens, because the completion message box
                // would otherwise block the test.
                List<string> mensagens = Ajuda.ResponderMensagens(() => Ajuda.Controle<Button>(tela, "btnProcessarImpressoes").PerformClick());

                Assert.Equal(new[] { "Processamento Concluído" }, mensagens);
                // Only A's two pages form the Normal file, and the page count appears in the name;
                // C with one page is left out.
                Assert.Equal(2, new PdfReader(Unico(saidaNormal, "ArquivoNormal_2_Paginas_*.PDF")).NumberOfPages);
                Assert.Equal(2, new PdfReader(Unico(saidaColor, "ArquivoColor_2_Paginas_*.PDF")).NumberOfPages);
                Assert.Contains("SS123456785BR;Cliente A;EbPower7Normal;Processamento Concluído", File.ReadAllText(Unico(saidaNormal, "ArquivoNormal_Sucesso_2_Paginas_*.CSV")));
                Assert.Contains("SS000000005BR;Cliente B;EbPower7Colorida;Processamento Concluído", File.ReadAllText(Unico(saidaColor, "ArquivoColor_Sucesso_2_Paginas_*.CSV")));
                string falhaNormal = File.ReadAllText(Unico(saidaNormal, "ArquivoNormal_Falha_*.CSV"));
                Assert.Contains("SS000000080BR;Cliente C;EbPower7Normal;Descartado Por Paginação", falhaNormal);
                Assert.Contains("SS876543216BR;Cliente D;ObjetoNaoEncontradoNaPastaPDF;Arquivo Não Encontrado", falhaNormal);

                // All three selected PDFs move, the discarded one included; the first 13
                // characters of each name are the label.
                Assert.Equal(new[] { "SS000000005BR", "SS000000080BR", "SS123456785BR" }, Directory.GetFiles(enviados).Select(f => Path.GetFileName(f).Substring(0, 13)).OrderBy(n => n));
                Assert.False(File.Exists(Path.Combine(PastaPdfs, "SS123456785BR.PDF")));

                // A and B are released and C is deleted, in that order; D is never reported and
                // stays as the only row left in the grid.
                Assert.Equal(new[] { "Liberada: SS123456785BR", "Liberada: SS000000005BR", "Excluida: SS000000080BR" }, Informados(servidor));
                Assert.Equal(new object[] { "SS876543216BR" }, Coluna(grade, 1));
            }
        }

        [Fact]
        public void Processar_ItensNaoJuntadosSaoExcluidos_MesmoComArquivoFaltandoEBuscaVazia()
        {
            Configurar(Ajuda.PastaTemporaria(), Ajuda.PastaTemporaria());

            // C is "Colorida", A is "Normal" despite an extra fourth field, and B with type 3 is
            // "Objeto Não Encontrado" even though its PDF exists.
            using (Servidor servidor = new Servidor("SS000000080BR;Cliente C;2\nSS123456785BR;Cliente A;1;aninhado\nSS000000005BR;Cliente B;3\n",
                ("SS000000080BR", 2), ("SS123456785BR", 2), ("SS000000005BR", 2)))
            using (Form tela = Program.AbrirTela(new[] { "PDF" }))
            {
                tela.Show();
                DataGridView grade = Ajuda.Controle<DataGridView>(tela, "grdPostagens");
                Assert.Equal(new object[] { "Colorida", "Normal", "Objeto Não Encontrado" }, Coluna(grade, 4));
                Ajuda.Controle<Button>(tela, "SelecionarTodos").PerformClick();
                // The PDF is removed after selection, so the Colorida item fails while processing;
                // "XXXX" filters the grid to nothing.
                File.Delete(Path.Combine(PastaPdfs, "SS000000080BR.PDF"));
                Ajuda.Controle<TextBox>(tela, "txtNrObjeto").Text = "XXXX";

                Ajuda.ResponderMensagens(() => Ajuda.Controle<Button>(tela, "btnProcessarImpressoes").PerformClick());

                // The missing-file item and the unselectable item are both reported as deleted, so
                // neither the filter nor selection limits these reports.
                Assert.Equal(new[] { "Excluida: SS000000080BR", "Liberada: SS123456785BR", "Excluida: SS000000005BR" }, Informados(servidor));
            }
        }

        [Fact]
        public void Processar_SemPastaDeSaida_MostraAvisoENaoGravaNada()
        {
            string saidaColor = Ajuda.PastaTemporaria();
            Configurar(string.Empty, saidaColor);

            using (Servidor servidor = Servidor())
            using (Form tela = Program.AbrirTela(new[] { "PDF" }))
            {
                tela.Show();
                Ajuda.Controle<Button>(tela, "SelecionarTodos").PerformClick();
                // Clicked directly, without ResponderMensagens, so a message box here would hang
                // the test.
                Ajuda.Controle<Button>(tela, "btnProcessarImpressoes").PerformClick();

                Label lblValidacao = Ajuda.Controle<Label>(tela, "lblValidacao");
                Assert.True(lblValidacao.Visible);
                // The exact text, trailing CRLF included, is compared.
                Assert.Equal("Local Para Gravação do Arquivo de Impressão Normal Não Preenchido!\r\n", lblValidacao.Text);
                Assert.Empty(Directory.GetFiles(saidaColor));
                Assert.True(File.Exists(Path.Combine(PastaPdfs, "SS123456785BR.PDF")));
                Assert.Empty(Informados(servidor));
            }
        }

        [Fact]
        public void Busca_FiltraDeQuatroCaracteres_ELimiteEPastasVoltamDaConfiguracao()
        {
            string saidaNormal = Ajuda.PastaTemporaria();
            string saidaColor = Ajuda.PastaTemporaria();
            Configurar(saidaNormal, saidaColor);

            using (Servidor servidor = Servidor())
            {
                using (Form tela = Program.AbrirTela(new[] { "PDF" }))
                {
                    tela.Show();
                    DataGridView grade = Ajuda.Controle<DataGridView>(tela, "grdPostagens");
                    TextBox txtNrObjeto = Ajuda.Controle<TextBox>(tela, "txtNrObjeto");
                    // Three characters leave the grid unfiltered; four filter by label prefix
                    // regardless of case, and empty text restores all four rows.
                    txtNrObjeto.Text = "ss1";
                    Assert.Equal(4, grade.RowCount);
                    txtNrObjeto.Text = "ss12";
                    Assert.Equal(new object[] { "SS123456785BR" }, Coluna(grade, 1));
                    txtNrObjeto.Text = string.Empty;
                    Assert.Equal(4, grade.RowCount);

                    NumericUpDown nudQtdObjetos = Ajuda.Controle<NumericUpDown>(tela, "nudQtdObjetos");
                    Assert.Equal(500, nudQtdObjetos.Value);
                    // The value changes while the box is active and focus then leaves it; the
                    // second screen reading 1 shows that this path reached Configuracao.
                    tela.ActiveControl = nudQtdObjetos;
                    nudQtdObjetos.Value = 1;
                    tela.ActiveControl = txtNrObjeto;
                }

                using (Form tela = Program.AbrirTela(new[] { "PDF" }))
                {
                    tela.Show();
                    Assert.Equal(1, Ajuda.Controle<NumericUpDown>(tela, "nudQtdObjetos").Value);
                    Assert.Equal(saidaNormal, Ajuda.Controle<TextBox>(tela, "txtLocalSaidaNormal").Text);
                    Assert.Equal(saidaColor, Ajuda.Controle<TextBox>(tela, "txtLocalSaidaColor").Text);
                    // Status item 2 reflects the new limit of one object.
                    Assert.Contains("'1' Objetos Normais, '0' Coloridos e '0' Não Baixados", tela.Controls.OfType<StatusStrip>().Single().Items[2].Text);
                }
            }
            // Resets the stored limit so later tests again see the default of 500.
            new Configuracao().Set("QtdObjetos", "0");
        }
    }
}
