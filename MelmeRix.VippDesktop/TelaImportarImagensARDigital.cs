/*
 * Lets the user pick an image folder and a return file, counts what would match, then imports the
 * matches. Changing either path recounts through LerRegistrosArquivo, which sets the shared
 * Encontrados count and the progress bar maximum and enables or disables the buttons.
 * cmdImportar_Click reads the return file again line by line, copies each found image and builds
 * an AR for it. It then hands the list to controller.CarregarDaLista for MyParent.lstARs. Cancelar
 * is the only link between the cancel button and the running import loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MelmeRix.VippDesktop.Entities.ValueObjects;

namespace MelmeRix.VippDesktop
{
    /// <summary>
    /// Imports AR images named in a carrier return file: each matched .SGD image is copied into
    /// Digitalizados under the startup folder as &lt;code&gt;.jpg, and the records are loaded into
    /// the parent's list.
    /// </summary>
    public class TelaImportarImagensARDigital : Form
    {
        /// <summary>
        /// Read only in cmdImportar_Click, for lstARs; if it is null there, the import ends in the
        /// catch after the images have already been copied, and the form stays open.
        /// </summary>
        public TelaAR MyParent { get; set; }
        /// <summary>
        /// Receives Limpar on cancel, CarregarDaLista on success and AtualizarTelaAR after every
        /// import attempt.
        /// </summary>
        public TelaAR controller { get; set; }

        /// <summary>
        /// Set by the cancel button; seen mid-import only because the loop calls
        /// Application.DoEvents.
        /// </summary>
        private bool Cancelar;
        private Label label1;
        /// <summary>
        /// Number of return-file lines whose .SGD image exists, recomputed on each
        /// LerRegistrosArquivo call; cmdImportar_Click neither reads nor resets it.
        /// </summary>
        private int Encontrados = 0;
        private TextBox txtCaminhoArquivo;
        private Label label2;
        private Button cmdImportarArquivo;
        private Button cmdCaminhoImagens;
        private Label label3;
        private TextBox txtLocalImagens;
        private Button cmdCancelar;
        private Button cmdImportar;
        private ProgressBar BarraDeProgresso;
        private Label lblImagens;
        private Label lblRegistros;
        private Label lblImagensXArquivo;


        public TelaImportarImagensARDigital()
        {
            // A separate TelaAR from MyParent; MyParent must still be set before importing, since
            // its lstARs receives the records.
            controller = new TelaAR();      
            Cancelar = false;
            InitializeComponent();
            // Both buttons stay off until txtLocalImagens_TextChanged finds at least one .SGD file
            // in an existing folder.
            cmdImportar.Enabled = false;
            cmdImportarArquivo.Enabled = false;
        }

        private void cmdCaminhoImagens_Click(object sender, EventArgs e)
        {
            try
            {
                //abre janela de dialogo
                FolderBrowserDialog oFolderBrowser = new FolderBrowserDialog();
                DialogResult Result = oFolderBrowser.ShowDialog();
                if (Result == DialogResult.OK && !string.IsNullOrEmpty(oFolderBrowser.SelectedPath))
                {
                    // Assigning Text raises txtLocalImagens_TextChanged, which checks the folder;
                    // picking the same folder again raises no event.
                    txtLocalImagens.Text = oFolderBrowser.SelectedPath;
                }
            }
            catch (Exception Ex)
            {
            }
        }

        private void txtLocalImagens_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every keystroke as well, since this text box is editable, so partial
                // paths show the missing-folder message.
                string sPath = txtLocalImagens.Text.Trim();
                if (System.IO.Directory.Exists(sPath))
                {
                    string[] Arquivos;
                    //Lê todos os arquivos da pasta
                    Arquivos = System.IO.Directory.GetFiles(sPath, "*.SGD");
                    lblImagens.ForeColor = Color.Black;
                    lblImagens.Text = "Imagens: " + Arquivos.Length.ToString();
                    if (Arquivos.Length == 0)
                    {
                        // An empty folder turns both buttons off and skips the recount, leaving
                        // the earlier record labels as they were.
                        cmdImportarArquivo.Enabled = false;
                        cmdImportar.Enabled = false;
                        return;
                    }
                    else
                    {
                        cmdImportarArquivo.Enabled = true;
                        cmdImportar.Enabled = true;
                        
                        // Recounts matches when a return file is already chosen, so the totals
                        // follow the new folder.
                        if (!txtCaminhoArquivo.Text.Trim().Equals(string.Empty))
                        {
                            // Recounting here keeps lblImagensXArquivo and the progress maximum in
                            // step with the folder that the import will use.
                            LerRegistrosArquivo();
                        }
                    }
                }
                else
                {
                    lblImagens.ForeColor = Color.Red;
                    lblImagens.Text = "O Diretório informado não existe."; 
                    cmdImportar.Enabled = false;
                    cmdImportarArquivo.Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                // Reached, for example, when the folder exists but cannot be listed.
                lblImagens.ForeColor = Color.Red;
                lblImagens.Text = "Não foi possível ler o Diretório informado.";
                cmdImportar.Enabled = false;
                cmdImportarArquivo.Enabled = false;
            }
        }

        private void cmdImportarArquivo_Click(object sender, EventArgs e)
        {
            try
            {
                //abre janela de dialogo
                OpenFileDialog oDialog = new OpenFileDialog();
                DialogResult Result = oDialog.ShowDialog();
                if (Result == DialogResult.OK && !string.IsNullOrEmpty(oDialog.FileName))
                {
                    // Setting Text raises txtCaminhoArquivo_TextChanged; the box is disabled in
                    // the designer, so this dialog is the usual way to fill it.
                    txtCaminhoArquivo.Text = oDialog.FileName;
                }
            }
            catch (Exception Ex)
            {
            }
        }

        private void txtCaminhoArquivo_TextChanged(object sender, EventArgs e)
        {
            // Reacts to the dialog assignment; choosing the same file again changes nothing, so no
            // recount runs.
            LerRegistrosArquivo();
        }

        //Metodo que faz contagem de imagens no diretorio
        public void LerRegistrosArquivo()
        {
            // Counts return-file lines and those whose image exists; the image name is the text
            // from index 51 to line end, so a shorter line fails the whole read.
            string sPath = txtLocalImagens.Text.Trim();
            // Folder existence is not checked here; with a missing folder every File.Exists fails
            // and Encontrados ends at 0.
            string sLocalArquivo = txtCaminhoArquivo.Text.Trim();
            //Verificar se Arquivo de retorno existe
            if (!File.Exists(sLocalArquivo))
            {
                lblRegistros.ForeColor = Color.Red;
                lblRegistros.Text = "O Arquivo informado não existe.";
                cmdImportar.Enabled = false;
                // Only the import button is turned off; the file-picker button keeps its state so
                // another file can be chosen.
                return;
            }
            // Enabled before the file is read, so the button stays on even if the read then fails
            // or nothing matches.
            cmdImportar.Enabled = true;
            StreamReader objReader = null;
            try
            {
                objReader = new StreamReader(sLocalArquivo);
                string sLine = string.Empty;
                int RegistrosTotais = 0;
                // Reset before counting, so an earlier count never carries over.
                Encontrados = 0;
                while ((sLine = objReader.ReadLine()) != null)
                {
                    // Every line counts as a record, blank ones included; a blank line, being
                    // shorter than 51 characters, makes Substring throw.
                    RegistrosTotais++;
                    // Example: a 60-character line names the image from its last 9 characters plus
                    // ".SGD".
                    string sLocalImagem = sPath + "\\" + sLine.Substring(51) + ".SGD";                   
                    //Verifica Se imagem existe
                    if (!File.Exists(sLocalImagem))
                    {
                        //imagem não encontrada no Local Especificado.
                        continue;
                    }
                    Encontrados++;
                }
                lblRegistros.ForeColor = Color.Black;
                lblRegistros.Text = "Registros: " + RegistrosTotais.ToString();

                if (Encontrados > 0)
                {
                    lblRegistros.ForeColor = Color.Black;
                }
                else
                {
                    // Red signals that no listed image was found, though the import button is
                    // still enabled.
                    lblRegistros.ForeColor = Color.Red;
                }
                lblImagensXArquivo.Text = "Imagens X Arquivo: " + Encontrados.ToString();
                // Maximum equals the matched images, counted from the same folder and file the
                // import uses.
                BarraDeProgresso.Maximum = Encontrados;
                // The finally block closes the reader again; a second Close on a StreamReader has
                // no further effect.
                objReader.Close();
            }
            catch (Exception ex)
            {
                // Labels from an earlier successful count, and the progress maximum, are left
                // unchanged on failure.
                lblRegistros.ForeColor = Color.Red;
                lblRegistros.Text = "Não foi possível ler o Arquivo selecionado.";
                return;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
        }

        private void cmdCancelar_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the loop in cmdImportar_Click checks it once per line.
            Cancelar = true;
        }

        private IContainer components = null;

        private void cmdImportar_Click(object sender, EventArgs e)
        {
            List<AR> ARs = new List<AR>();
            string sPath = txtLocalImagens.Text.Trim();
            string sLocalArquivo = txtCaminhoArquivo.Text.Trim();
            //Verificar se Arquivo de retorno existe
            if (!File.Exists(sLocalArquivo))
            {
                lblRegistros.ForeColor = Color.Red;
                lblRegistros.Text = "O Arquivo informado não existe.";
                return;
            }
            StreamReader objReader = null;
            bool bErro = false;
            try
            {
                objReader = new StreamReader(sLocalArquivo);
                string sLine = string.Empty;
                int RegistrosTotais = 0;
                // Cleared so that a cancel click made before the import started does not stop it
                // at once.
                Cancelar = false;                

                while ((sLine = objReader.ReadLine()) != null)
                {
                    // Runs on the UI thread; pumping messages here is what lets the cancel click
                    // land.
                    Application.DoEvents();
                    if (Cancelar)
                    {
                        // The bar advances only through Increment(1), so this step value does not
                        // change what has already been drawn.
                        BarraDeProgresso.Step = 0;
                        // Cancel returns before CarregarDaLista, so no records reach the list; the
                        // finally block still closes the form.
                        controller.Limpar(true);
                        return;
                    }
                    RegistrosTotais++;
                    // Must build the same path as LerRegistrosArquivo, or the progress maximum
                    // will not match the number of increments.
                    string sLocalImagem = sPath + "\\" + sLine.Substring(51) + ".SGD";
                    //Verifica Se imagem existe
                    if (!File.Exists(sLocalImagem))
                    {
                        //imagem não encontrada no Local Especificado.
                        continue;
                    }
                    else
                    {
                        // ProgressBar.Increment stops at Maximum, so a stale, smaller count only
                        // caps the bar.
                        BarraDeProgresso.Increment(1);
                        //Localiza AR
                        String sNumeroAR = sLine.Substring(6, 13);
                        // Fixed columns: the code sits at index 6, 13 chars, and the date at index
                        // 19, 10 chars, parsed with the current culture, so a bad date aborts the
                        // whole import.
                        String sDtBaixa = sLine.Substring(19, 10);
                        // Example: if index 6 to 18 holds AB123456789BR, the target is
                        // Digitalizados\AB123456789BR.jpg; if that folder is missing, File.Copy
                        // throws and the import ends in the catch.
                        String sImagePath = Application.StartupPath + "\\Digitalizados\\" + sNumeroAR + ".jpg";
                        //Se Ar antigo Copia imagem para pasta de digitalizados
                        if (!File.Exists(sImagePath))
                        {
                            // An existing image is kept as is, not overwritten; the .SGD bytes are
                            // copied unchanged under a .jpg name.
                            File.Copy(sLocalImagem, sImagePath);
                        }
                        AR aR = new AR()
                        {
                            CaminhoImagem = sImagePath,
                            NumeroAR = sNumeroAR,
                            DtBaixa = DateTime.Parse(sDtBaixa)
                        };
	                    // If the bytes are not a readable image, Image.FromStream throws and the
	                    // whole import stops, but the copied file stays on disk.
	                    using (FileStream fsSource = new FileStream(sImagePath, FileMode.Open, FileAccess.Read))
	                    using (Image imagem = Image.FromStream(fsSource))
	                    {
	                        // A copy, so the image does not depend on the closed stream.
	                        aR.ImagemAR = new Bitmap(imagem);
	                    }
                        // Marked Pronto without any code validation; the code comes straight from
                        // the return-file columns.
                        aR.ArStatus = ArStatus.Pronto;
                        ARs.Add(aR);
                    }
                }
                // Closed before CarregarDaLista, so the return file is released before the list is
                // handed over.
                objReader.Close();

                // Reached only when the whole file was read without error.
                controller.CarregarDaLista(ARs, MyParent.lstARs);
            }
            catch (Exception Ex)
            {
                lblRegistros.ForeColor = Color.Red;
                // The exception message is appended so the cause shows in the label that stays
                // visible.
                lblRegistros.Text = "Não foi possível ler o Arquivo selecionado." + Ex.Message;
                bErro = true;
                return;
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
                // Runs after success, error or cancel: the form closes, except after an error so
                // that its message stays in view, and controller.AtualizarTelaAR runs each time.
                if (!bErro)
                    this.Close();
	            // Runs after CarregarDaLista has returned, or after a cancel or error, on the same
	            // list object that was passed to it.
	            ARs.Clear();
                // Called on the separate controller instance, not on MyParent, always with an
                // empty string.
                controller.AtualizarTelaAR("");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only base.Dispose releases the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires the click and TextChanged handlers, so these events fire
        /// only after this call; the constructor then disables the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtCaminhoArquivo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdImportarArquivo = new System.Windows.Forms.Button();
            this.cmdCaminhoImagens = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLocalImagens = new System.Windows.Forms.TextBox();
            this.cmdCancelar = new System.Windows.Forms.Button();
            this.cmdImportar = new System.Windows.Forms.Button();
            this.BarraDeProgresso = new System.Windows.Forms.ProgressBar();
            this.lblImagens = new System.Windows.Forms.Label();
            this.lblRegistros = new System.Windows.Forms.Label();
            this.lblImagensXArquivo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(435, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Importar Imagens AR Digital com Arquivo de Retorno";
            // 
            // txtCaminhoArquivo
            // 
            this.txtCaminhoArquivo.Enabled = false;
            this.txtCaminhoArquivo.Location = new System.Drawing.Point(13, 152);
            this.txtCaminhoArquivo.Multiline = true;
            this.txtCaminhoArquivo.Name = "txtCaminhoArquivo";
            this.txtCaminhoArquivo.Size = new System.Drawing.Size(573, 32);
            this.txtCaminhoArquivo.TabIndex = 1;
            this.txtCaminhoArquivo.TextChanged += new System.EventHandler(this.txtCaminhoArquivo_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 131);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(248, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Caminho do arquivo de Retorno";
            // 
            // cmdImportarArquivo
            // 
            this.cmdImportarArquivo.Location = new System.Drawing.Point(582, 152);
            this.cmdImportarArquivo.Name = "cmdImportarArquivo";
            this.cmdImportarArquivo.Size = new System.Drawing.Size(64, 32);
            this.cmdImportarArquivo.TabIndex = 3;
            this.cmdImportarArquivo.Text = "...";
            this.cmdImportarArquivo.UseVisualStyleBackColor = true;
            this.cmdImportarArquivo.Click += new System.EventHandler(this.cmdImportarArquivo_Click);
            // 
            // cmdCaminhoImagens
            // 
            this.cmdCaminhoImagens.Location = new System.Drawing.Point(582, 66);
            this.cmdCaminhoImagens.Name = "cmdCaminhoImagens";
            this.cmdCaminhoImagens.Size = new System.Drawing.Size(64, 32);
            this.cmdCaminhoImagens.TabIndex = 6;
            this.cmdCaminhoImagens.Text = "...";
            this.cmdCaminhoImagens.UseVisualStyleBackColor = true;
            this.cmdCaminhoImagens.Click += new System.EventHandler(this.cmdCaminhoImagens_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(175, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Caminho das Imagens";
            // 
            // txtLocalImagens
            // 
            this.txtLocalImagens.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLocalImagens.Location = new System.Drawing.Point(13, 66);
            this.txtLocalImagens.Multiline = true;
            this.txtLocalImagens.Name = "txtLocalImagens";
            this.txtLocalImagens.Size = new System.Drawing.Size(573, 32);
            this.txtLocalImagens.TabIndex = 4;
            this.txtLocalImagens.TextChanged += new System.EventHandler(this.txtLocalImagens_TextChanged);
            // 
            // cmdCancelar
            // 
            this.cmdCancelar.Location = new System.Drawing.Point(411, 247);
            this.cmdCancelar.Name = "cmdCancelar";
            this.cmdCancelar.Size = new System.Drawing.Size(120, 76);
            this.cmdCancelar.TabIndex = 7;
            this.cmdCancelar.Text = "x";
            this.cmdCancelar.UseVisualStyleBackColor = true;
            this.cmdCancelar.Click += new System.EventHandler(this.cmdCancelar_Click);
            // 
            // cmdImportar
            // 
            this.cmdImportar.Location = new System.Drawing.Point(537, 247);
            this.cmdImportar.Name = "cmdImportar";
            this.cmdImportar.Size = new System.Drawing.Size(120, 76);
            this.cmdImportar.TabIndex = 8;
            this.cmdImportar.Text = "OK";
            this.cmdImportar.UseVisualStyleBackColor = true;
            this.cmdImportar.Click += new System.EventHandler(this.cmdImportar_Click);
            // 
            // BarraDeProgresso
            // 
            this.BarraDeProgresso.Location = new System.Drawing.Point(13, 247);
            this.BarraDeProgresso.Name = "BarraDeProgresso";
            this.BarraDeProgresso.Size = new System.Drawing.Size(392, 76);
            this.BarraDeProgresso.TabIndex = 9;
            // 
            // lblImagens
            // 
            this.lblImagens.AutoSize = true;
            this.lblImagens.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImagens.Location = new System.Drawing.Point(12, 101);
            this.lblImagens.Name = "lblImagens";
            this.lblImagens.Size = new System.Drawing.Size(73, 16);
            this.lblImagens.TabIndex = 10;
            this.lblImagens.Text = "Imagens: 0";
            this.lblImagens.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRegistros
            // 
            this.lblRegistros.AutoSize = true;
            this.lblRegistros.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegistros.Location = new System.Drawing.Point(12, 187);
            this.lblRegistros.Name = "lblRegistros";
            this.lblRegistros.Size = new System.Drawing.Size(79, 16);
            this.lblRegistros.TabIndex = 11;
            this.lblRegistros.Text = "Registros: 0";
            this.lblRegistros.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblImagensXArquivo
            // 
            this.lblImagensXArquivo.AutoSize = true;
            this.lblImagensXArquivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImagensXArquivo.Location = new System.Drawing.Point(12, 228);
            this.lblImagensXArquivo.Name = "lblImagensXArquivo";
            this.lblImagensXArquivo.Size = new System.Drawing.Size(153, 16);
            this.lblImagensXArquivo.TabIndex = 12;
            this.lblImagensXArquivo.Text = "Imagens X Arquivo: 0";
            this.lblImagensXArquivo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TelaImportarImagensARDigital
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(669, 335);
            this.Controls.Add(this.lblImagensXArquivo);
            this.Controls.Add(this.lblRegistros);
            this.Controls.Add(this.lblImagens);
            this.Controls.Add(this.BarraDeProgresso);
            this.Controls.Add(this.cmdImportar);
            this.Controls.Add(this.cmdCancelar);
            this.Controls.Add(this.cmdCaminhoImagens);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLocalImagens);
            this.Controls.Add(this.cmdImportarArquivo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCaminhoArquivo);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TelaImportarImagensARDigital";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar Imagens AR Digital";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
