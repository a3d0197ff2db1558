/*
 * Shows the AR records in a grid bound to lstARs and runs three jobs from its buttons, each ending
 * in AtualizarTelaAR to refresh the status text and the grid. lstARs is public because other code
 * fills it, such as the import dialog, which receives this form as MyParent. The constructor
 * creates the working folders under the startup folder before building the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using MelmeRix.VippDesktop.Business;
using MelmeRix.VippDesktop.Entities.ValueObjects;

namespace MelmeRix.VippDesktop
{
    /// <summary>
    /// Lists the AR records and starts their jobs: import from a return file, reading the images
    /// in Digitalizados and checking the pending codes with the service.
    /// </summary>
    public class TelaAR : Form
    {
        public BindingList<AR> lstARs = new BindingList<AR>();

        private DataGridView grdARs;
        private Button btnImportar;
        private Button btnLerDigitalizados;
        private Button btnVerificar;
        private Label lblStatus;

        public TelaAR()
        {
            // The import screen copies into Digitalizados and the PDF screen moves into
            // Pdfs\Enviados, and both build a TelaAR first.
            verificarExistenciaPath(Path.Combine(Application.StartupPath, "Digitalizados"));
            verificarExistenciaPath(Path.Combine(Application.StartupPath, "Pdfs", "Enviados"));
            InitializeComponent();
            grdARs.DataSource = lstARs;
        }

        /// <summary>
        /// CreateDirectory also makes missing parent folders, so Pdfs and Pdfs\Enviados come from
        /// one call.
        /// </summary>
        public static void verificarExistenciaPath(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public void Limpar(bool limparLista)
        {
            if (limparLista)
            {
                lstARs.Clear();
            }
            AtualizarTelaAR(string.Empty);
        }

        public void CarregarDaLista(List<AR> ARs, BindingList<AR> lista)
        {
            foreach (AR oAR in ARs)
            {
                lista.Add(oAR);
            }
        }

        public void AtualizarTelaAR(string mensagem)
        {
            lblStatus.Text = mensagem;
            // AR raises no change notices, so ResetBindings is what makes the grid reread rows
            // whose items were changed in place, such as a new ArStatus.
            lstARs.ResetBindings();
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, so the count shown afterwards includes
            // what the import added.
            new TelaImportarImagensARDigital { MyParent = this }.ShowDialog(this);
            AtualizarTelaAR("ARs: " + lstARs.Count);
        }

        private void btnLerDigitalizados_Click(object sender, EventArgs e)
        {
            CarregarDaLista(new ARUtil().ReconheceCodigoAR(Path.Combine(Application.StartupPath, "Digitalizados")), lstARs);
            AtualizarTelaAR("ARs: " + lstARs.Count);
        }

        private void btnVerificar_Click(object sender, EventArgs e)
        {
            using (VippBusiness oVippBusiness = new VippBusiness())
            {
                oVippBusiness.VerificaDisponibilidadeObjeto(lstARs);
            }
            AtualizarTelaAR("Verificação concluída");
        }

        private void InitializeComponent()
        {
            this.grdARs = new DataGridView();
            this.btnImportar = new Button();
            this.btnLerDigitalizados = new Button();
            this.btnVerificar = new Button();
            this.lblStatus = new Label();
            ((ISupportInitialize)(this.grdARs)).BeginInit();
            this.SuspendLayout();
            // grdARs
            this.grdARs.AllowUserToAddRows = false;
            this.grdARs.AllowUserToDeleteRows = false;
            this.grdARs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdARs.Location = new System.Drawing.Point(12, 12);
            this.grdARs.Name = "grdARs";
            this.grdARs.ReadOnly = true;
            this.grdARs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdARs.Size = new System.Drawing.Size(760, 380);
            // btnImportar
            this.btnImportar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnImportar.Location = new System.Drawing.Point(12, 400);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(180, 36);
            this.btnImportar.Text = "Importar Arquivo de Retorno";
            this.btnImportar.Click += new EventHandler(this.btnImportar_Click);
            // btnLerDigitalizados
            this.btnLerDigitalizados.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnLerDigitalizados.Location = new System.Drawing.Point(198, 400);
            this.btnLerDigitalizados.Name = "btnLerDigitalizados";
            this.btnLerDigitalizados.Size = new System.Drawing.Size(180, 36);
            this.btnLerDigitalizados.Text = "Ler Digitalizados";
            this.btnLerDigitalizados.Click += new EventHandler(this.btnLerDigitalizados_Click);
            // btnVerificar
            this.btnVerificar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnVerificar.Location = new System.Drawing.Point(384, 400);
            this.btnVerificar.Name = "btnVerificar";
            this.btnVerificar.Size = new System.Drawing.Size(180, 36);
            this.btnVerificar.Text = "Verificar Disponibilidade";
            this.btnVerificar.Click += new EventHandler(this.btnVerificar_Click);
            // lblStatus
            this.lblStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblStatus.Location = new System.Drawing.Point(576, 410);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(196, 20);
            // TelaAR
            this.ClientSize = new System.Drawing.Size(784, 448);
            this.Controls.Add(this.grdARs);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnLerDigitalizados);
            this.Controls.Add(this.btnVerificar);
            this.Controls.Add(this.lblStatus);
            this.Name = "TelaAR";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AR";
            ((ISupportInitialize)(this.grdARs)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
