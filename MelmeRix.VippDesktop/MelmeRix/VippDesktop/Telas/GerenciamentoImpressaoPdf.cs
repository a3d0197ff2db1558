/*
 * Runs a two-stage print preparation screen for postings. On load, it fetches the posting list
 * through PdfController and binds it to the grid. For each posting it calls an HTTP API, decodes
 * the base64 PDF it returns into the Pdfs folder under the startup path, and records the item's
 * print queue. The user then selects rows and starts processing. Two-page PDFs of the selected
 * items are merged into one normal and one colour file, each moved with semicolon-separated logs
 * into a chosen output folder. Finally the server is told, item by item, to release or delete. All
 * stages share the list lAR, so processing depends on the states the download stage set.
 */
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MelmeRix.VippDesktop.Entities;
using MelmeRix.VippDesktop.Entities.ValueObjects;
using MelmeRix.VippDesktop.MelmeRix.VippDesktop.Util;
using iTextSharp.text;

namespace MelmeRix.VippDesktop.MelmeRix.VippDesktop.Telas
{
    /// <summary>
    /// Every handler reads and writes the same lAR items the grid is bound to, so grid edits, the
    /// search filter and processing all act on one set of objects.
    /// </summary>
    public class GerenciamentoImpressaoPdf : Form
    {
        private Button btnProcessarImpressoes;
        public DataGridView grdPostagens;
        private Button SelecionarTodos;
        private Button SelecionarColor;
        private Button SelecionarPB;
        private Label lblNrObjeto;
        private Label label2;
        private Label label3;
        private TextBox txtNrObjeto;
        private TextBox txtLocalSaidaNormal;
        private TextBox txtLocalSaidaColor;
        private Label label4;
        private Button btnLocalPB;
        private Button btnLocalColor;
        private FolderBrowserDialog fbSaida;
        private Label lblValidacao;
        private StatusStrip ssRodape;
        private ToolStripProgressBar pbProcessamento;
        private ToolStripStatusLabel lblProcessamento;
        private Label lblQtdObjetos;
        private NumericUpDown nudQtdObjetos;
        private ToolStripStatusLabel lblTotais;
        /// <summary>
        /// Bound to the Selecionado property, which the processing step reads back from lAR;
        /// handlers address it as column index 0.
        /// </summary>
        private DataGridViewCheckBoxColumn Selecionado;
        private DataGridViewTextBoxColumn Etiqueta;
        private DataGridViewTextBoxColumn Observacao;
        /// <summary>
        /// Hidden column bound to FilaImpressao; handlers read it as column index 3 and compare it
        /// with FilaImpressao values.
        /// </summary>
        private DataGridViewTextBoxColumn TipoImpressao;
        private DataGridViewTextBoxColumn FilaImpressaoDesc;
        private DataGridViewTextBoxColumn SituacaoAtualDesc;

        /// <summary>
        /// Postings loaded from the server; replaced on every ListaObjetosDisponiveis call and used
        /// as the grid's full, unfiltered data source.
        /// </summary>
        private List<SituacaoPostagem> lAR = new List<SituacaoPostagem>();
        private PdfController pdfController = new PdfController();
        /// <summary>
        /// Settings store read on load and written when the object limit loses focus or an output
        /// folder is picked.
        /// </summary>
        private Configuracao oArquivoConf = new Configuracao();
        private TelaAR telaAr = new TelaAR();
        private string dataPDF = "0" + DateTime.Today.Day.ToString() + DateTime.Today.Month.ToString() + DateTime.Today.Year.ToString();
        /// <summary>
        /// Base query URL; the posting's Etiqueta is appended as-is, and the "UrlApiEvteMex"
        /// setting, when present, replaces this default on load.
        /// </summary>
        public string urlApiEvteMex = "https://api.impressao-ar.example/v1/ar/consultar?objeto=";
        /// <summary>
        /// Ends in a backslash so file names can be appended by plain concatenation; holds
        /// downloaded PDFs, the temporary merge files and the Enviados subfolder.
        /// </summary>
        private string PathPDF = Application.StartupPath + "\\Pdfs\\";
        private IContainer components = null;

        public GerenciamentoImpressaoPdf()
        {
            InitializeComponent();
            // Only the designer columns appear, in a fixed order, which the handlers rely on when
            // they use the column indexes 0 and 3.
            grdPostagens.AutoGenerateColumns = false;
        }

        #region (+) Controle Form

        /// <summary>
        /// Loads saved folders, URL and object limit, then blocks the UI thread while the list and
        /// PDFs are fetched.
        /// </summary>
        private void GerenciamentoImpressaoPdf_Load(object sender, EventArgs e)
        {
            txtLocalSaidaNormal.Text = oArquivoConf.Get("LocalSaidaNormal");
            txtLocalSaidaColor.Text = oArquivoConf.Get("LocalSaidaColor");
            urlApiEvteMex = oArquivoConf.Get("UrlApiEvteMex", urlApiEvteMex);

            int iQtdObjetos = 0;
            // An unparsable or missing value leaves 0, which maps to 500 below. The control
            // accepts 1 to 999999, so a stored value outside that range makes the Value assignment
            // throw.
            int.TryParse(oArquivoConf.Get("QtdObjetos"), out iQtdObjetos);
            nudQtdObjetos.Value = iQtdObjetos.Equals(0) ? 500 : iQtdObjetos;
            // Shows and paints the form before the long synchronous loading below, so the user
            // sees the screen and status bar while it runs.
            Show();
            Refresh();
            ListaObjetosDisponiveis();
        }

        private void nudQtdObjetos_Enter(object sender, EventArgs e)
        {
            ((NumericUpDown)sender).BackColor = Color.Aqua;
        }

        /// <summary>
        /// Persists the limit each time the control loses focus, so the next load starts with it.
        /// </summary>
        private void nudQtdObjetos_Leave(object sender, EventArgs e)
        {
            oArquivoConf.Set("QtdObjetos", nudQtdObjetos.Value.ToString());
            ((NumericUpDown)sender).BackColor = Color.White;
        }

        private void txtNrObjeto_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = Color.Aqua;
        }

        private void txtNrObjeto_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = Color.White;
        }

        private void txtLocalSaidaNormal_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = Color.Aqua;
        }

        private void txtLocalSaidaNormal_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = Color.White;
        }

        private void txtLocalSaidaColor_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = Color.Aqua;
        }

        private void txtLocalSaidaColor_Leave(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = Color.White;
        }

        #endregion (-) Controle Form

        #region (+) Controle Botões

        /// <summary>
        /// Processar e Elaborar os Dois arquivos a serem impressos
        /// </summary>
        private void btnProcessarImpressoes_Click(object sender, EventArgs e)
        {
            // Used only at the end, to report each selected item's outcome to the server.
            PdfController oPdf = new PdfController();

            // Both documents are opened lazily, on the first page of their queue, so IsOpen()
            // later tells whether that queue produced any output.
            iTextSharp.text.Document docNormal = new iTextSharp.text.Document();
            iTextSharp.text.Document docColor = new iTextSharp.text.Document();
            PdfCopy writerNormal = null;
            PdfCopy writerColor = null;

            PdfImportedPage page;
            StringBuilder sbNormalSucesso = new StringBuilder();
            StringBuilder sbNormalFalha = new StringBuilder();
            StringBuilder sbColorSucesso = new StringBuilder();
            StringBuilder sbColorFalha = new StringBuilder();
            StringBuilder sbNaoProcessado = new StringBuilder();

            PdfReader reader = null;
            // Fixed temporary names inside PathPDF; each run overwrites them, and the finished
            // files are then moved out under timestamped names.
            string FileSaveNormal = PathPDF + "ArquivoNormal.PDF";
            string FileSaveColor = PathPDF + "ArquivoColor.PDF";
            string sLinhaCSV;
            // Accumulates fractional progress; the bar only receives its integer part, so small
            // steps add up before the bar moves.
            decimal dBarraProcessamento = 0;
            decimal dProcessador = 0;
            int iqtdPags = 0;
            int iPagNormal = 0;
            int iPagColor = 0;
            int iRow = 0;

            pbProcessamento.Value = 0;
            pbProcessamento.Maximum = 100;
            lblValidacao.Text = string.Empty;
            lblValidacao.Visible = false;

            // The label was cleared just above, so each check appends its message and the user
            // sees every problem at once.
            if (txtLocalSaidaNormal.Text.Equals(string.Empty))
            {
                lblValidacao.Text = "Local Para Gravação do Arquivo de Impressão Normal Não Preenchido!\r\n";
            }
            else if (!Directory.Exists(txtLocalSaidaNormal.Text))
            {
                lblValidacao.Text += "Local Para Gravação do Arquivo de Impressão Normal Inválido!\r\n";
            }

            if (txtLocalSaidaColor.Text.Equals(string.Empty))
            {
                lblValidacao.Text += "Local Para Gravação do Arquivo de Impressão Color Não Preenchido!\r\n";
            }
            else if (!Directory.Exists(txtLocalSaidaColor.Text))
            {
                lblValidacao.Text += "Local Para Gravação do Arquivo de Impressão Color Inválido!\r\n";
            }

            // Processing needs at least one loaded item and at least one with Selecionado set.
            if (!(lAR.Count > 0))
            {
                lblValidacao.Text += "Não Existem Objetos Para Impressão!\r\n";
            }
            else
            {
                bool bSelecionados = false;
                for (var i = 0; i < lAR.Count; i++)
                {
                    if (lAR[i].Selecionado)
                    {
                        bSelecionados = true;
                        break;
                    }
                }
                if (!bSelecionados)
                {
                    lblValidacao.Text += "Não Existem Objetos Selecionados Para Impressão!\r\n";
                }
            }

            // Any validation message stops the run before any file is touched.
            if (!lblValidacao.Text.Equals(string.Empty))
            {
                lblValidacao.Visible = true;
            }
            else
            {
                // A search filter may show no rows at all.
                if (grdPostagens.RowCount > 0)
                {
                    // Starts the visual progress at the first row.
                    grdPostagens.Rows[iRow].Selected = true;
                    grdPostagens.FirstDisplayedScrollingRowIndex = 0;
                }
                grdPostagens.Refresh();

                // The merge stage fills 70% of the bar spread over all items, selected or not; for
                // example, 200 items add 0.35 each.
                dProcessador = 70m / lAR.Count; // Bloco Reservada Para Merge Dos Arquivos (70% do Status)
                lblProcessamento.Text = "Processando Merge dos PDF´s";

                foreach (SituacaoPostagem oSituacao in lAR)
                {
                    // Only selected items still awaiting processing are merged. Items that were
                    // not found, were discarded or are already done skip the merge but still reach
                    // the logging below.
                    if (oSituacao.Selecionado && oSituacao.SituacaoAtual.Equals(SituacaoAtualPDF.AguardandoProcessamentoPDF))
                    {
                        try
                        {
                            reader = new PdfReader(PathPDF + oSituacao.Etiqueta + ".PDF");
                            iqtdPags = reader.NumberOfPages;

                            // Exactly two pages are required. Any other count marks the item as
                            // discarded, which later logs it as a failure and deletes it on the
                            // server.
                            if (!iqtdPags.Equals(2))
                            {
                                oSituacao.SituacaoAtual = SituacaoAtualPDF.DescartadoPorPaginacao;
                            }
                            else if (oSituacao.FilaImpressao.Equals(FilaImpressao.EbPower7Normal))
                            {
                                if (!docNormal.IsOpen())
                                {
                                    // FileMode.Create replaces any temporary file left by an
                                    // earlier run.
                                    writerNormal = new PdfCopy(docNormal, new FileStream(FileSaveNormal, FileMode.Create));
                                    docNormal.Open();
                                }
                                // The running page total goes into the output file name, e.g. 20
                                // merged items give "ArquivoNormal_40_Paginas_…".
                                iPagNormal += iqtdPags;
                                for (int i = 1; i <= iqtdPags; i++)
                                {
                                    page = writerNormal.GetImportedPage(reader, i);
                                    writerNormal.AddPage(page);
                                }
                                oSituacao.SituacaoAtual = SituacaoAtualPDF.ProcessamentoPDFConcluido;
                            }
                            else if (oSituacao.FilaImpressao.Equals(FilaImpressao.EbPower7Colorida))
                            {
                                if (!docColor.IsOpen())
                                {
                                    writerColor = new PdfCopy(docColor, new FileStream(FileSaveColor, FileMode.Create));
                                    docColor.Open();
                                }
                                iPagColor += iqtdPags;
                                for (int i = 1; i <= iqtdPags; i++)
                                {
                                    page = writerColor.GetImportedPage(reader, i);
                                    writerColor.AddPage(page);
                                }
                                oSituacao.SituacaoAtual = SituacaoAtualPDF.ProcessamentoPDFConcluido;
                            }

                            // A two-page file of any other queue is not merged and stays awaiting.
                            reader.Close();
                            // iRow advances only for items that got this far, and the row at that
                            // index is highlighted as visual progress.
                            grdPostagens.Rows[iRow].Selected = true;
                            iRow++;
                            // Scroll Manual do Grid Para Demonstração de Todos os Arquivos Processados
                            if (iRow < grdPostagens.RowCount && !grdPostagens.Rows[iRow].Displayed)
                            {
                                // When the next row is off screen, the grid scrolls two rows to
                                // keep the highlight in view.
                                grdPostagens.FirstDisplayedScrollingRowIndex = grdPostagens.FirstDisplayedScrollingRowIndex + 2;
                            }
                            // Evitar Refresh Em Todas As Linhas
                            if ((iRow % 5).Equals(0))
                            {
                                grdPostagens.Refresh();
                            }
                        }
                        catch (Exception)
                        {
                            // Ocorreu algum problema ao Ler Arquivo .PDF Da Pasta Pdfs
                            reader?.Close();
                        }
                    }

                    // One semicolon-separated record per item, in the column order of the header
                    // written later.
                    sLinhaCSV = oSituacao.Etiqueta + ";" + oSituacao.ObservacaoUm + ";" + oSituacao.FilaImpressao.ToString() + ";" + oSituacao.SituacaoAtualDesc;
                    // Items not found are collected whether or not they were selected, and are
                    // appended to the failure log of each queue that produces output.
                    if (oSituacao.SituacaoAtual.Equals(SituacaoAtualPDF.ArquivoNaoEncontradoNaPastaPdf))
                    {
                        sbNaoProcessado.AppendLine(sLinhaCSV);
                    }
                    else if (oSituacao.Selecionado)
                    {
                        // A read failure caught above leaves the item awaiting, so it lands in the
                        // failure list here.
                        if (oSituacao.FilaImpressao.Equals(FilaImpressao.EbPower7Normal))
                        {
                            if (oSituacao.SituacaoAtual.Equals(SituacaoAtualPDF.ProcessamentoPDFConcluido))
                            {
                                sbNormalSucesso.AppendLine(sLinhaCSV);
                            }
                            else
                            {
                                sbNormalFalha.AppendLine(sLinhaCSV);
                            }
                        }
                        else
                        {
                            if (oSituacao.SituacaoAtual.Equals(SituacaoAtualPDF.ProcessamentoPDFConcluido))
                            {
                                sbColorSucesso.AppendLine(sLinhaCSV);
                            }
                            else
                            {
                                sbColorFalha.AppendLine(sLinhaCSV);
                            }
                        }
                    }

                    // Adds this item's share of progress; the bar only moves when the integer part
                    // grows.
                    dBarraProcessamento += dProcessador;
                    if ((int)dBarraProcessamento > pbProcessamento.Value)
                    {
                        pbProcessamento.Value = (int)dBarraProcessamento;
                        ssRodape.Refresh();
                    }
                }
                // Fixes the bar at 71 whatever rounding left, before the write stage adds its own
                // steps.
                pbProcessamento.Value = 71; // Após Merge dos PDF´s + (1%)

                ssRodape.Refresh();
                // The same header line is reused for every CSV written below.
                sLinhaCSV = "Etiqueta;Observação Um;Fila de Impressão;Situação Atual";
                // Closing the document flushes the merged file before it is moved. Logs are
                // written only inside this branch, so a queue with no merged page produces no CSV,
                // even for its failures.
                if (docNormal.IsOpen())
                {
                    docNormal.Close();
                    lblProcessamento.Text = "Gravando Arquivo de Impressão Normal";
                    ssRodape.Refresh();
                    File.Move(FileSaveNormal, Path.Combine(txtLocalSaidaNormal.Text, "ArquivoNormal_" + iPagNormal.ToString() + "_Paginas_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".PDF"));
                    lblProcessamento.Text = "Gravando Logs de Impressão Normal";
                    ssRodape.Refresh();

                    // A separate DateTime.Now call, so the log's timestamp can differ from the
                    // PDF's by a second.
                    if (!sbNormalSucesso.ToString().Equals(string.Empty))
                    {
                        // Gerar o CSV somente se tivermos sucesso
                        using (StreamWriter sw = new StreamWriter(Path.Combine(txtLocalSaidaNormal.Text, "ArquivoNormal_Sucesso_" + iPagNormal.ToString() + "_Paginas_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".CSV"), false, Encoding.UTF8))
                        {
                            sw.WriteLine(sLinhaCSV);
                            sw.WriteLine(sbNormalSucesso.ToString());
                        }
                    }

                    // The failure log carries this queue's failures plus every item not found.
                    if (!sbNormalFalha.ToString().Equals(string.Empty) || !sbNaoProcessado.ToString().Equals(string.Empty))
                    {
                        // Gerar o CSV somente se tivermos falha
                        using (StreamWriter sw = new StreamWriter(Path.Combine(txtLocalSaidaNormal.Text, "ArquivoNormal_Falha_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".CSV"), false, Encoding.UTF8))
                        {
                            sw.WriteLine(sLinhaCSV);
                            if (!sbNormalFalha.ToString().Equals(string.Empty))
                            {
                                sw.WriteLine(sbNormalFalha.ToString());
                            }
                            if (!sbNaoProcessado.ToString().Equals(string.Empty))
                            {
                                sw.WriteLine(sbNaoProcessado.ToString());
                            }
                        }
                    }
                }
                else
                {
                    // Removes a temporary file left by an earlier run; File.Delete does nothing
                    // when the file is absent.
                    File.Delete(FileSaveNormal);
                }
                // One point per queue, taking the bar from 71 to 73.
                pbProcessamento.Value += 1;
                ssRodape.Refresh();

                if (docColor.IsOpen())
                {
                    docColor.Close();
                    lblProcessamento.Text = "Gravando Arquivo de Impressão Color";
                    ssRodape.Refresh();
                    File.Move(FileSaveColor, Path.Combine(txtLocalSaidaColor.Text, "ArquivoColor_" + iPagColor.ToString() + "_Paginas_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".PDF"));
                    lblProcessamento.Text = "Gravando Logs de Impressão Color";
                    ssRodape.Refresh();

                    if (!sbColorSucesso.ToString().Equals(string.Empty))
                    {
                        // Gerar o CSV somente se tivermos sucesso
                        using (StreamWriter sw = new StreamWriter(Path.Combine(txtLocalSaidaColor.Text, "ArquivoColor_Sucesso_" + iPagColor.ToString() + "_Paginas_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".CSV"), false, Encoding.UTF8))
                        {
                            sw.WriteLine(sLinhaCSV);
                            sw.WriteLine(sbColorSucesso.ToString());
                        }
                    }

                    if (!sbColorFalha.ToString().Equals(string.Empty) || !sbNaoProcessado.ToString().Equals(string.Empty))
                    {
                        // Gerar o CSV somente se tivermos falha
                        using (StreamWriter sw = new StreamWriter(Path.Combine(txtLocalSaidaColor.Text, "ArquivoColor_Falha_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".CSV"), false, Encoding.UTF8))
                        {
                            sw.WriteLine(sLinhaCSV);
                            if (!sbColorFalha.ToString().Equals(string.Empty))
                            {
                                sw.WriteLine(sbColorFalha.ToString());
                            }
                            if (!sbNaoProcessado.ToString().Equals(string.Empty))
                            {
                                sw.WriteLine(sbNaoProcessado.ToString());
                            }
                        }
                    }
                }
                else
                {
                    File.Delete(FileSaveColor);
                }
                pbProcessamento.Value += 1;
                ssRodape.Refresh();

                // The last 27% is spread over all items, starting from the current bar value, so
                // it ends near 100.
                dProcessador = 27m / lAR.Count; // Bloco Reservado Para Informar os Arquivos Processados Para Limpar a Base (27% do Status)
                lblProcessamento.Text = "Transmitindo Resultado do Processamento";
                dBarraProcessamento = pbProcessamento.Value;
                ssRodape.Refresh();

                // Every selected item is archived and reported, whatever its outcome.
                foreach (SituacaoPostagem oSituacao in lAR)
                {
                    if (oSituacao.Selecionado)
                    {
                        string caminhoOrigem = PathPDF + oSituacao.Etiqueta + ".PDF";
                        // The timestamp suffix keeps repeated runs from colliding in Enviados.
                        string caminhoEnviado = Path.Combine(PathPDF, "Enviados", oSituacao.Etiqueta + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".PDF");
                        // Rejects an Etiqueta that would resolve outside the folders, e.g. one
                        // containing "..\", so nothing is moved for it.
                        if (CaminhoDentroDaPasta(caminhoOrigem, PathPDF) && CaminhoDentroDaPasta(caminhoEnviado, Path.Combine(PathPDF, "Enviados")))
                        {
                            try
                            {
                                File.Move(caminhoOrigem, caminhoEnviado);
                            }
                            catch (Exception)
                            {
                                // Arquivo ausente ou pasta Enviados inexistente: o item ainda é informado abaixo
                            }
                        }
                        // Only a merged item is released for download. Discarded, unread and
                        // unprocessed selected items are deleted on the server.
                        if (oSituacao.SituacaoAtual.Equals(SituacaoAtualPDF.ProcessamentoPDFConcluido))
                        {
                            oPdf.LiberarDownloadConhecimento(oSituacao.Etiqueta);
                        }
                        else
                        {
                            oPdf.DeleteConhecimento(oSituacao.Etiqueta);
                        }
                    }
                    dBarraProcessamento += dProcessador;
                    if ((int)dBarraProcessamento > pbProcessamento.Value)
                    {
                        pbProcessamento.Value = (int)dBarraProcessamento;
                        ssRodape.Refresh();
                    }
                }
                // Jumps to the maximum, since the accumulated steps may stop just below it.
                pbProcessamento.Value = pbProcessamento.Maximum;
                lblProcessamento.Text = "Processamento Concluído";
                ssRodape.Refresh();

                MessageBox.Show("Processamento Concluído.\r\nO(s) Arquivo(s) Está(ão) Em Sua(s) Pasta(s) de Saída", lblProcessamento.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reloads the list and downloads again, so processed items show their new server
                // state.
                ListaObjetosDisponiveis();
            }
        }
        #endregion (-) Controle Botões

        /// <summary>
        /// The dialog is shared with the colour button. It is seeded with the current path when one
        /// is set, and its SelectedPath is stored whether the user confirms or cancels.
        /// </summary>
        private void btnLocalPB_Click(object sender, EventArgs e)
        {
            if (!txtLocalSaidaNormal.Text.Equals(string.Empty))
            {
                fbSaida.SelectedPath = txtLocalSaidaNormal.Text;
            }
            fbSaida.ShowDialog();
            txtLocalSaidaNormal.Text = fbSaida.SelectedPath;
            oArquivoConf.Set("LocalSaidaNormal", txtLocalSaidaNormal.Text);
        }

        /// <summary>
        /// Same flow as the normal folder button, applied to the colour path and its setting.
        /// </summary>
        private void btnLocalColor_Click(object sender, EventArgs e)
        {
            if (!txtLocalSaidaColor.Text.Equals(string.Empty))
            {
                fbSaida.SelectedPath = txtLocalSaidaColor.Text;
            }
            fbSaida.ShowDialog();
            txtLocalSaidaColor.Text = fbSaida.SelectedPath;
            oArquivoConf.Set("LocalSaidaColor", txtLocalSaidaColor.Text);
        }

        /// <summary>
        /// The grid's EditMode is EditProgrammatically, so clicks on column 0 only toggle through
        /// this code. Rows whose queue is the not-found value cannot be checked.
        /// </summary>
        private void grdPostagens_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.ColumnIndex.Equals(0) && !grdPostagens[3, e.RowIndex].Value.Equals(FilaImpressao.ObjetoNaoEncontradoNaPastaPDF))
            {
                grdPostagens[0, e.RowIndex].Value = !(bool)grdPostagens[0, e.RowIndex].Value;
            }
        }

        /// <summary>
        /// A click on the checkbox header inverts each row's mark, e.g. checked becomes unchecked,
        /// and forces rows not found to false.
        /// </summary>
        private void grdPostagens_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex.Equals(0))
            {
                for (int i = 0; i < grdPostagens.Rows.Count; i++)
                {
                    if (!grdPostagens[3, i].Value.Equals(FilaImpressao.ObjetoNaoEncontradoNaPastaPDF))
                    {
                        grdPostagens[0, i].Value = (grdPostagens[0, i].Value.Equals(true) ? false : true);
                    }
                    else
                    {
                        grdPostagens[0, i].Value = false;
                    }

                }
                grdPostagens.Refresh();
                grdPostagens.Update();
            }
        }

        #region (+) Selecionadores

        /// <summary>
        /// Seleciona Impressão Preto e Branco (Normal) Fila 1 EbPower7
        /// </summary>
        private void SelecionarPB_Click(object sender, EventArgs e)
        {
            // Replaces the whole selection: normal-queue rows become true and every other row
            // false.
            for (int i = 0; i < grdPostagens.Rows.Count; i++)
            {
                grdPostagens[0, i].Value = (grdPostagens[3, i].Value.Equals(FilaImpressao.EbPower7Normal) ? true : false);
            }
        }

        /// <summary>
        /// Seleciona Impressão Color (Color) Fila 2 EbPower7
        /// </summary>
        private void SelecionarColor_Click(object sender, EventArgs e)
        {
            // Replaces the whole selection with the colour-queue rows only.
            for (int i = 0; i < grdPostagens.Rows.Count; i++)
            {
                grdPostagens[0, i].Value = (grdPostagens[3, i].Value.Equals(FilaImpressao.EbPower7Colorida) ? true : false);
            }
        }

        /// <summary>
        /// Seleciona Impressão Color e Preto e Branco Fila 1 e 2 EbPower7
        /// A premissa é não deixar nenhuma objeto errado (Fila 0) fora da seleção
        /// </summary>
        private void SelecionarTodos_Click(object sender, EventArgs e)
        {
            // Checks every row except those whose queue is the not-found value.
            for (int i = 0; i < grdPostagens.Rows.Count; i++)
            {
                grdPostagens[0, i].Value = (grdPostagens[3, i].Value.Equals(FilaImpressao.ObjetoNaoEncontradoNaPastaPDF) ? false : true);
            }
        }

        #endregion (-) Selecionadores

        #region (+) Buscador

        /// <summary>
        /// Filters only at four or more characters, matching an uppercased, trimmed text against
        /// Etiqueta. One to three characters leave the current view unchanged, and an empty box
        /// restores the full list.
        /// </summary>
        private void txtNrObjeto_TextChanged(object sender, EventArgs e)
        {
            if (txtNrObjeto.TextLength > 3)
            {
                // The filtered list holds the same item objects, so checkbox changes made while
                // filtered still reach lAR.
                grdPostagens.DataSource = lAR.Where(lista => lista.Etiqueta.Contains(txtNrObjeto.Text.Trim().ToUpper())).ToList();
                grdPostagens.Update();
                grdPostagens.Refresh();
            }
            else if (txtNrObjeto.Text.Equals(string.Empty))
            {
                grdPostagens.DataSource = lAR;
                grdPostagens.Update();
                grdPostagens.Refresh();
            }

        }

        #endregion (-) Buscador

        /// <summary>
        /// The marquee runs while the server call blocks; the bar is switched back to continuous
        /// before the per-item downloads report percentages.
        /// </summary>
        public void ListaObjetosDisponiveis()
        {
            pbProcessamento.Style = ProgressBarStyle.Marquee;
            lblProcessamento.Text = "Obtendo Registros no Servidor Vipp";
            this.Refresh();
            // Replaces lAR, so selections and states from before are dropped.
            lAR = new PdfController().ConsultarGetSituacaoPostagem();

            this.Refresh();
            grdPostagens.DataSource = lAR;

            pbProcessamento.Style = ProgressBarStyle.Continuous;
            this.Refresh();
            // Must run after the binding above, since it walks grid rows by the same index as lAR.
            ObterArquivoPDF();
            // Widths are set after the data is bound and downloaded.
            grdPostagens.Columns[1].Width = 230; // Etiqueta
            grdPostagens.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;  // Observação
            this.Refresh();
            this.Update();
        }

        /// <summary>
        /// Downloads each item's PDF in list order, stopping at the object limit, and sets each
        /// item's state for the processing step.
        /// </summary>
        public void ObterArquivoPDF()
        {
            string tmpRetorno = "";
            decimal dBarraProcessamento = 0;

            int iQtd = lAR.Count;
            int iRow = 0;
            int iObjetosNaoAchados = 0;
            int iObjetosNormal = 0;
            int iObjetosColor = 0;

            pbProcessamento.Value = 0;
            pbProcessamento.Maximum = 100;
            // The downloads fill 90% of the bar; the divisor falls back to 1 when the list is
            // empty.
            decimal dProcessador = 90m / (lAR.Count > 0 ? lAR.Count : 1);

            foreach (SituacaoPostagem arItem in lAR)
            {
                try
                {
                    // A new GET per item, built from the base URL plus the Etiqueta, with a bearer
                    // Authorization header.
                    WebRequest request = WebRequest.Create(urlApiEvteMex + arItem.Etiqueta);

                    request.ContentType = "application/jso";
                    request.Method = "GET";
                    // Token de produção
                    request.Headers.Add("Authorization", "Bearer SEU_TOKEN_AQUI");

                    // Reaches into the request's non-public CurrentMethod and sets its
                    // ContentBodyNotAllowed field to false. Each step is null-conditional, so if
                    // the member is absent nothing is changed.
                    Type type = request.GetType();
                    object webRequest = type.GetProperty("CurrentMethod", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(request);
                    Type webRequestType = webRequest?.GetType();
                    webRequestType?.GetField("ContentBodyNotAllowed", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(webRequest, false);

                    WebResponse response = request.GetResponse();
                    tmpRetorno = String.Empty;
                    using (var streamReader = new StreamReader(response.GetResponseStream()))
                    {
                        tmpRetorno = streamReader.ReadToEnd();
                        streamReader.Dispose();
                        streamReader.Close();
                    }

                    // The nested form ("[[{") also holds "[{", so it is ruled out here.
                    if ((tmpRetorno.Contains("[\r\n    {") || tmpRetorno.Contains("[{")) && !(tmpRetorno.Contains("[\r\n  [\r\n    {") || tmpRetorno.Contains("[[{")))
                    {
                        var filesObj = JsonConvert.DeserializeObject<FilesObj>(tmpRetorno);

                        foreach (var Item in filesObj.arsFiles)
                        {
                            SalvaArquivoPDF(Item, arItem);
                        }
                    }
                    else if (tmpRetorno.Contains("[\r\n  [\r\n    {") || tmpRetorno.Contains("[[{"))
                    {
                        var arConsultar = JsonConvert.DeserializeObject<ArConsultar>(tmpRetorno);

                        foreach (var Item in arConsultar.filesObj)
                        {
                            foreach (var Item2 in Item.arsFiles)
                            {
                                SalvaArquivoPDF(Item2, arItem);
                            }
                        }
                    }
                    else
                    {
                        // A single-file reply whose fila parses to the not-found value is not
                        // saved. A non-numeric fila throws, and the item is skipped by the catch
                        // below.
                        var arsFile = JsonConvert.DeserializeObject<ArsFiles>(tmpRetorno);

                        if (!((FilaImpressao)int.Parse(arsFile.fila)).Equals(FilaImpressao.ObjetoNaoEncontradoNaPastaPDF))
                        {
                            SalvaArquivoPDF(arsFile, arItem);
                        }
                    }

                    // Derives the state from the queue SalvaArquivoPDF may have set. Only
                    // AguardandoProcessamentoPDF lets the item be merged later.
                    arItem.SituacaoAtual = arItem.FilaImpressao.Equals(FilaImpressao.ObjetoNaoEncontradoNaPastaPDF) ? SituacaoAtualPDF.ArquivoNaoEncontradoNaPastaPdf : SituacaoAtualPDF.AguardandoProcessamentoPDF;
                    if (arItem.FilaImpressao.Equals(FilaImpressao.EbPower7Normal))
                    {
                        iObjetosNormal++;
                    }
                    else if (arItem.FilaImpressao.Equals(FilaImpressao.EbPower7Colorida))
                    {
                        iObjetosColor++;
                    }
                    else if (arItem.FilaImpressao.Equals(FilaImpressao.ObjetoNaoEncontradoNaPastaPDF))
                    {
                        iObjetosNaoAchados++;
                    }

                }
                catch (Exception)
                {
                    // Sempre Pega Exceções de Postagens de Outros Clientes
                }
                // Scroll Manual do Grid Para Demonstração de Todos os Arquivos Processados
                grdPostagens.Rows[iRow].Selected = true;
                // The grid is bound to lAR here, so this row index follows the list order.
                iRow++;
                if (iRow < grdPostagens.RowCount && !grdPostagens.Rows[iRow].Displayed)
                {
                    grdPostagens.FirstDisplayedScrollingRowIndex = grdPostagens.FirstDisplayedScrollingRowIndex + 2;
                }

                grdPostagens.Refresh();
                dBarraProcessamento += dProcessador;
                lblProcessamento.Text = "Processando " + iRow.ToString() + " De " + iQtd + " Arquivos";
                // Truncates, e.g. 90 / 800 items = 0.1125 per item, giving 56 after 500 items.
                pbProcessamento.Value = (int)dBarraProcessamento;
                ssRodape.Refresh();

                // Limitador de Objetos a serem Processados
                if (iRow >= nudQtdObjetos.Value)
                {
                    // The limit counts every visited item, failures included. With 800 items and a
                    // limit of 500, the last 300 keep the state they were loaded with.
                    break;
                }
            }

            if (grdPostagens.RowCount > 0)
            {
                grdPostagens.Rows[0].Selected = true;
                grdPostagens.FirstDisplayedScrollingRowIndex = 0;
            }

            // Counts only items that finished without an exception.
            lblTotais.Text = "'" + iObjetosNormal.ToString() + "' Objetos Normais, '" + iObjetosColor.ToString() + "' Coloridos e '" + iObjetosNaoAchados.ToString() + "' Não Baixados";
            ssRodape.Refresh();
            pbProcessamento.Value = 100;
        }

        /// <summary>
        /// Writes one base64 file from the response and, only after the write succeeds, sets the
        /// item's queue. Any failure is swallowed and leaves the queue as it was.
        /// </summary>
        public void SalvaArquivoPDF(ArsFiles response, SituacaoPostagem oSituacao)
        {
            try
            {
                TelaAR.verificarExistenciaPath(PathPDF);
                // The name depends only on Etiqueta and extension, so several files of the same
                // item with the same extension replace one another.
                string NomeDoArquivo = oSituacao.Etiqueta + response.extensao;
                string PdfBase64 = response.arquivo;

                // Caso retorne com tamanho errado, ajustar tamanho da cadeia para multiplo de 4.
                int mod4 = PdfBase64.Length % 4;
                if (mod4 > 0)
                {
                    PdfBase64 += new string('=', 4 - mod4);
                }

                // Salvar bytes em nosso caminho escolhido.
                string caminhoDestino = PathPDF + NomeDoArquivo;
                // An Etiqueta or extension that leads outside PathPDF saves nothing and leaves the
                // queue unchanged.
                if (!CaminhoDentroDaPasta(caminhoDestino, PathPDF))
                {
                    return;
                }

                //1.Converter o base64 em array de bytes
                byte[] pdfAsBytes = Convert.FromBase64String(PdfBase64);

                //2.Passar arquivo para rotina de criação do arquivo físico.
                using (FileStream file = File.Create(caminhoDestino))
                {
                    file.Write(pdfAsBytes, 0, pdfAsBytes.Length);
                }

                // Pegar Situação do Objeto Para Controle de Arquivos. Set only once the file is
                // written, so a failed create or write leaves the item not found.
                oSituacao.FilaImpressao = (FilaImpressao)int.Parse(response.fila);
            }
            catch (Exception)
            {
                // Caso Apresente Problema Algum Ao Salvar O PDF Obtido
            }
        }

        /// <summary>
        /// Normalizes the folder to exactly one trailing separator, so "C:\Pdfs" does not also
        /// accept "C:\PdfsOld\a.PDF". The candidate is fully resolved first, e.g.
        /// "C:\Pdfs\..\x.PDF" becomes "C:\x.PDF" and fails. The comparison ignores case, as Windows
        /// paths do.
        /// </summary>
        private static bool CaminhoDentroDaPasta(string caminho, string pasta)
        {
            string pastaCompleta = Path.GetFullPath(pasta).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(caminho).StartsWith(pastaCompleta, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Releases designer components, if any, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler. The column order added here defines the
        /// indexes 0 and 3 the handlers use, and the limit control is set to the range 1 to 999999.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloCabecalhoColunas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabecalhoLinhas = new DataGridViewCellStyle();
            this.grdPostagens = new DataGridView();
            this.btnProcessarImpressoes = new Button();
            this.SelecionarTodos = new Button();
            this.SelecionarColor = new Button();
            this.SelecionarPB = new Button();
            this.lblNrObjeto = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtNrObjeto = new TextBox();
            this.txtLocalSaidaNormal = new TextBox();
            this.txtLocalSaidaColor = new TextBox();
            this.label4 = new Label();
            this.btnLocalPB = new Button();
            this.btnLocalColor = new Button();
            this.fbSaida = new FolderBrowserDialog();
            this.lblValidacao = new Label();
            this.ssRodape = new StatusStrip();
            this.pbProcessamento = new ToolStripProgressBar();
            this.lblProcessamento = new ToolStripStatusLabel();
            this.lblQtdObjetos = new Label();
            this.nudQtdObjetos = new NumericUpDown();
            this.lblTotais = new ToolStripStatusLabel();
            this.Selecionado = new DataGridViewCheckBoxColumn();
            this.Etiqueta = new DataGridViewTextBoxColumn();
            this.Observacao = new DataGridViewTextBoxColumn();
            this.TipoImpressao = new DataGridViewTextBoxColumn();
            this.FilaImpressaoDesc = new DataGridViewTextBoxColumn();
            this.SituacaoAtualDesc = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.grdPostagens)).BeginInit();
            this.ssRodape.SuspendLayout();
            ((ISupportInitialize)(this.nudQtdObjetos)).BeginInit();
            this.SuspendLayout();
            // 
            // grdPostagens
            // 
            this.grdPostagens.AllowUserToAddRows = false;
            this.grdPostagens.AllowUserToDeleteRows = false;
            this.grdPostagens.AllowUserToResizeColumns = false;
            this.grdPostagens.AllowUserToResizeRows = false;
            this.grdPostagens.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdPostagens.BackgroundColor = SystemColors.Control;
            estiloCabecalhoColunas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalhoColunas.BackColor = SystemColors.Control;
            estiloCabecalhoColunas.Font = new System.Drawing.Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoColunas.ForeColor = SystemColors.WindowText;
            estiloCabecalhoColunas.SelectionBackColor = SystemColors.Highlight;
            estiloCabecalhoColunas.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecalhoColunas.WrapMode = DataGridViewTriState.True;
            this.grdPostagens.ColumnHeadersDefaultCellStyle = estiloCabecalhoColunas;
            this.grdPostagens.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPostagens.Columns.AddRange(new DataGridViewColumn[] {
            this.Selecionado,
            this.Etiqueta,
            this.Observacao,
            this.TipoImpressao,
            this.FilaImpressaoDesc,
            this.SituacaoAtualDesc});
            this.grdPostagens.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.grdPostagens.Location = new Point(12, 92);
            this.grdPostagens.MultiSelect = false;
            this.grdPostagens.Name = "grdPostagens";
            this.grdPostagens.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            estiloCabecalhoLinhas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalhoLinhas.BackColor = SystemColors.Control;
            estiloCabecalhoLinhas.Font = new System.Drawing.Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoLinhas.ForeColor = SystemColors.WindowText;
            estiloCabecalhoLinhas.SelectionBackColor = SystemColors.Highlight;
            estiloCabecalhoLinhas.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecalhoLinhas.WrapMode = DataGridViewTriState.True;
            this.grdPostagens.RowHeadersDefaultCellStyle = estiloCabecalhoLinhas;
            this.grdPostagens.RowHeadersVisible = false;
            this.grdPostagens.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.grdPostagens.ScrollBars = ScrollBars.Vertical;
            this.grdPostagens.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdPostagens.Size = new Size(1265, 403);
            this.grdPostagens.TabIndex = 4;
            this.grdPostagens.CellClick += new DataGridViewCellEventHandler(this.grdPostagens_CellClick);
            this.grdPostagens.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.grdPostagens_ColumnHeaderMouseClick);
            // 
            // btnProcessarImpressoes
            // 
            this.btnProcessarImpressoes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnProcessarImpressoes.BackColor = Color.SteelBlue;
            this.btnProcessarImpressoes.FlatStyle = FlatStyle.Flat;
            this.btnProcessarImpressoes.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnProcessarImpressoes.ForeColor = Color.White;
            this.btnProcessarImpressoes.Location = new Point(758, 585);
            this.btnProcessarImpressoes.Margin = new Padding(3, 5, 3, 5);
            this.btnProcessarImpressoes.Name = "btnProcessarImpressoes";
            this.btnProcessarImpressoes.Size = new Size(522, 82);
            this.btnProcessarImpressoes.TabIndex = 65;
            this.btnProcessarImpressoes.Text = "Processar Arquivos de &Impressão";
            this.btnProcessarImpressoes.UseVisualStyleBackColor = false;
            this.btnProcessarImpressoes.Click += new EventHandler(this.btnProcessarImpressoes_Click);
            // 
            // SelecionarTodos
            // 
            this.SelecionarTodos.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.SelecionarTodos.BackColor = Color.SteelBlue;
            this.SelecionarTodos.FlatStyle = FlatStyle.Flat;
            this.SelecionarTodos.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.SelecionarTodos.ForeColor = Color.White;
            this.SelecionarTodos.Location = new Point(1107, 12);
            this.SelecionarTodos.Name = "SelecionarTodos";
            this.SelecionarTodos.Size = new Size(170, 63);
            this.SelecionarTodos.TabIndex = 71;
            this.SelecionarTodos.Text = "&Todos";
            this.SelecionarTodos.UseVisualStyleBackColor = false;
            this.SelecionarTodos.Click += new EventHandler(this.SelecionarTodos_Click);
            // 
            // SelecionarColor
            // 
            this.SelecionarColor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.SelecionarColor.BackColor = Color.SteelBlue;
            this.SelecionarColor.FlatStyle = FlatStyle.Flat;
            this.SelecionarColor.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.SelecionarColor.ForeColor = Color.White;
            this.SelecionarColor.Location = new Point(931, 12);
            this.SelecionarColor.Name = "SelecionarColor";
            this.SelecionarColor.Size = new Size(170, 63);
            this.SelecionarColor.TabIndex = 70;
            this.SelecionarColor.Text = "&Color";
            this.SelecionarColor.UseVisualStyleBackColor = false;
            this.SelecionarColor.Click += new EventHandler(this.SelecionarColor_Click);
            // 
            // SelecionarPB
            // 
            this.SelecionarPB.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.SelecionarPB.BackColor = Color.SteelBlue;
            this.SelecionarPB.FlatStyle = FlatStyle.Flat;
            this.SelecionarPB.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.SelecionarPB.ForeColor = Color.White;
            this.SelecionarPB.Location = new Point(755, 12);
            this.SelecionarPB.Name = "SelecionarPB";
            this.SelecionarPB.Size = new Size(170, 63);
            this.SelecionarPB.TabIndex = 69;
            this.SelecionarPB.Text = "&Normal";
            this.SelecionarPB.UseVisualStyleBackColor = false;
            this.SelecionarPB.Click += new EventHandler(this.SelecionarPB_Click);
            // 
            // lblNrObjeto
            // 
            this.lblNrObjeto.AutoSize = true;
            this.lblNrObjeto.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblNrObjeto.Location = new Point(12, 16);
            this.lblNrObjeto.Name = "lblNrObjeto";
            this.lblNrObjeto.Size = new Size(70, 17);
            this.lblNrObjeto.TabIndex = 72;
            this.lblNrObjeto.Text = "Nr. Objeto";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(12, 511);
            this.label2.Name = "label2";
            this.label2.Size = new Size(159, 17);
            this.label2.TabIndex = 72;
            this.label2.Text = "Local do Arquivo Normal";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(45, 553);
            this.label3.Name = "label3";
            this.label3.Size = new Size(126, 17);
            this.label3.TabIndex = 72;
            this.label3.Text = "Local Arquivo Color";
            // 
            // txtNrObjeto
            // 
            this.txtNrObjeto.Font = new System.Drawing.Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNrObjeto.Location = new Point(15, 39);
            this.txtNrObjeto.Name = "txtNrObjeto";
            this.txtNrObjeto.Size = new Size(297, 33);
            this.txtNrObjeto.TabIndex = 73;
            this.txtNrObjeto.TextChanged += new EventHandler(this.txtNrObjeto_TextChanged);
            this.txtNrObjeto.Enter += new EventHandler(this.txtNrObjeto_Enter);
            this.txtNrObjeto.Leave += new EventHandler(this.txtNrObjeto_Leave);
            // 
            // txtLocalSaidaNormal
            // 
            this.txtLocalSaidaNormal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtLocalSaidaNormal.Font = new System.Drawing.Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtLocalSaidaNormal.Location = new Point(177, 502);
            this.txtLocalSaidaNormal.Name = "txtLocalSaidaNormal";
            this.txtLocalSaidaNormal.Size = new Size(891, 33);
            this.txtLocalSaidaNormal.TabIndex = 73;
            this.txtLocalSaidaNormal.Enter += new EventHandler(this.txtLocalSaidaNormal_Enter);
            this.txtLocalSaidaNormal.Leave += new EventHandler(this.txtLocalSaidaNormal_Leave);
            // 
            // txtLocalSaidaColor
            // 
            this.txtLocalSaidaColor.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtLocalSaidaColor.Font = new System.Drawing.Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtLocalSaidaColor.Location = new Point(177, 544);
            this.txtLocalSaidaColor.Name = "txtLocalSaidaColor";
            this.txtLocalSaidaColor.Size = new Size(891, 33);
            this.txtLocalSaidaColor.TabIndex = 73;
            this.txtLocalSaidaColor.Enter += new EventHandler(this.txtLocalSaidaColor_Enter);
            this.txtLocalSaidaColor.Leave += new EventHandler(this.txtLocalSaidaColor_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = SystemColors.WindowFrame;
            this.label4.Location = new Point(78, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(234, 17);
            this.label4.TabIndex = 72;
            this.label4.Text = "(Informe 3 ou mais letras para busca)";
            // 
            // btnLocalPB
            // 
            this.btnLocalPB.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnLocalPB.BackColor = Color.Gray;
            this.btnLocalPB.FlatStyle = FlatStyle.Flat;
            this.btnLocalPB.Font = new System.Drawing.Font("Segoe UI Semibold", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLocalPB.ForeColor = Color.White;
            this.btnLocalPB.Location = new Point(1074, 503);
            this.btnLocalPB.Margin = new Padding(3, 5, 3, 5);
            this.btnLocalPB.Name = "btnLocalPB";
            this.btnLocalPB.Size = new Size(203, 33);
            this.btnLocalPB.TabIndex = 69;
            this.btnLocalPB.Text = "Selecionar Destino Normal";
            this.btnLocalPB.UseVisualStyleBackColor = false;
            this.btnLocalPB.Click += new EventHandler(this.btnLocalPB_Click);
            // 
            // btnLocalColor
            // 
            this.btnLocalColor.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnLocalColor.BackColor = Color.Gray;
            this.btnLocalColor.FlatStyle = FlatStyle.Flat;
            this.btnLocalColor.Font = new System.Drawing.Font("Segoe UI Semibold", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLocalColor.ForeColor = Color.White;
            this.btnLocalColor.Location = new Point(1074, 544);
            this.btnLocalColor.Name = "btnLocalColor";
            this.btnLocalColor.Size = new Size(203, 33);
            this.btnLocalColor.TabIndex = 69;
            this.btnLocalColor.Text = "Selecionar Destino Color";
            this.btnLocalColor.UseVisualStyleBackColor = false;
            this.btnLocalColor.Click += new EventHandler(this.btnLocalColor_Click);
            // 
            // fbSaida
            // 
            this.fbSaida.ShowNewFolderButton = false;
            // 
            // lblValidacao
            // 
            this.lblValidacao.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblValidacao.BackColor = Color.Transparent;
            this.lblValidacao.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblValidacao.ForeColor = Color.Red;
            this.lblValidacao.Location = new Point(12, 589);
            this.lblValidacao.Name = "lblValidacao";
            this.lblValidacao.Size = new Size(740, 78);
            this.lblValidacao.TabIndex = 72;
            this.lblValidacao.Text = "Validacao";
            this.lblValidacao.TextAlign = ContentAlignment.MiddleLeft;
            this.lblValidacao.Visible = false;
            // 
            // ssRodape
            // 
            this.ssRodape.Items.AddRange(new ToolStripItem[] {
            this.pbProcessamento,
            this.lblProcessamento,
            this.lblTotais});
            this.ssRodape.Location = new Point(0, 670);
            this.ssRodape.Name = "ssRodape";
            this.ssRodape.Size = new Size(1289, 32);
            this.ssRodape.TabIndex = 74;
            // 
            // pbProcessamento
            // 
            this.pbProcessamento.CausesValidation = false;
            this.pbProcessamento.Font = new System.Drawing.Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pbProcessamento.Name = "pbProcessamento";
            this.pbProcessamento.Size = new Size(450, 26);
            this.pbProcessamento.Step = 1;
            this.pbProcessamento.Value = 100;
            // 
            // lblProcessamento
            // 
            this.lblProcessamento.Margin = new Padding(5, 3, 0, 2);
            this.lblProcessamento.Name = "lblProcessamento";
            this.lblProcessamento.Size = new Size(16, 27);
            this.lblProcessamento.Text = "...";
            // 
            // lblQtdObjetos
            // 
            this.lblQtdObjetos.AutoSize = true;
            this.lblQtdObjetos.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblQtdObjetos.Location = new Point(430, 16);
            this.lblQtdObjetos.Name = "lblQtdObjetos";
            this.lblQtdObjetos.Size = new Size(188, 17);
            this.lblQtdObjetos.TabIndex = 72;
            this.lblQtdObjetos.Text = "Qtd. Objetos Para Buscar PDF";
            // 
            // nudQtdObjetos
            // 
            this.nudQtdObjetos.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.nudQtdObjetos.Location = new Point(433, 39);
            this.nudQtdObjetos.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudQtdObjetos.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudQtdObjetos.Name = "nudQtdObjetos";
            this.nudQtdObjetos.Size = new Size(185, 33);
            this.nudQtdObjetos.TabIndex = 76;
            this.nudQtdObjetos.TextAlign = HorizontalAlignment.Right;
            this.nudQtdObjetos.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudQtdObjetos.Enter += new EventHandler(this.nudQtdObjetos_Enter);
            this.nudQtdObjetos.Leave += new EventHandler(this.nudQtdObjetos_Leave);
            // 
            // lblTotais
            // 
            this.lblTotais.Name = "lblTotais";
            this.lblTotais.Size = new Size(16, 27);
            this.lblTotais.Text = "...";
            // 
            // Selecionado
            // 
            this.Selecionado.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Selecionado.DataPropertyName = "Selecionado";
            this.Selecionado.FalseValue = "false";
            this.Selecionado.FlatStyle = FlatStyle.System;
            this.Selecionado.HeaderText = "Selecionar";
            this.Selecionado.Name = "Selecionado";
            this.Selecionado.TrueValue = "true";
            this.Selecionado.Width = 74;
            // 
            // Etiqueta
            // 
            this.Etiqueta.DataPropertyName = "Etiqueta";
            this.Etiqueta.HeaderText = "Etiqueta";
            this.Etiqueta.Name = "Etiqueta";
            this.Etiqueta.ReadOnly = true;
            this.Etiqueta.Width = 190;
            // 
            // Observacao
            // 
            this.Observacao.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Observacao.DataPropertyName = "ObservacaoUm";
            this.Observacao.HeaderText = "Observação";
            this.Observacao.Name = "Observacao";
            this.Observacao.ReadOnly = true;
            // 
            // TipoImpressao
            // 
            this.TipoImpressao.DataPropertyName = "FilaImpressao";
            this.TipoImpressao.HeaderText = "Tipo de Impressão";
            this.TipoImpressao.Name = "TipoImpressao";
            this.TipoImpressao.ReadOnly = true;
            this.TipoImpressao.Visible = false;
            // 
            // FilaImpressaoDesc
            // 
            this.FilaImpressaoDesc.DataPropertyName = "FilaImpressaoDesc";
            this.FilaImpressaoDesc.HeaderText = "Fila de Impressão";
            this.FilaImpressaoDesc.Name = "FilaImpressaoDesc";
            this.FilaImpressaoDesc.ReadOnly = true;
            // 
            // SituacaoAtualDesc
            // 
            this.SituacaoAtualDesc.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.SituacaoAtualDesc.DataPropertyName = "SituacaoAtualDesc";
            this.SituacaoAtualDesc.HeaderText = " Situação Atual";
            this.SituacaoAtualDesc.Name = "SituacaoAtualDesc";
            this.SituacaoAtualDesc.ReadOnly = true;
            this.SituacaoAtualDesc.Width = 109;
            // 
            // GerenciamentoImpressaoPdf
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1289, 702);
            this.Controls.Add(this.nudQtdObjetos);
            this.Controls.Add(this.ssRodape);
            this.Controls.Add(this.txtLocalSaidaColor);
            this.Controls.Add(this.txtLocalSaidaNormal);
            this.Controls.Add(this.txtNrObjeto);
            this.Controls.Add(this.lblValidacao);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblQtdObjetos);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblNrObjeto);
            this.Controls.Add(this.SelecionarTodos);
            this.Controls.Add(this.SelecionarColor);
            this.Controls.Add(this.btnLocalColor);
            this.Controls.Add(this.btnLocalPB);
            this.Controls.Add(this.SelecionarPB);
            this.Controls.Add(this.grdPostagens);
            this.Controls.Add(this.btnProcessarImpressoes);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GerenciamentoImpressaoPdf";
            this.Text = "Pdf";
            this.Load += new EventHandler(this.GerenciamentoImpressaoPdf_Load);
            ((ISupportInitialize)(this.grdPostagens)).EndInit();
            this.ssRodape.ResumeLayout(false);
            this.ssRodape.PerformLayout();
            ((ISupportInitialize)(this.nudQtdObjetos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
