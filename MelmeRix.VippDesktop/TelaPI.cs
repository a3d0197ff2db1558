/*
 * Drives a web inquiry form in an embedded browser for each shipment of a work file, one shipment
 * at a time. On load, VippBusiness reads the work file into _lPIs, the first shipment's defaults
 * are copied to the settings, the grid is filled, and the browser opens the current shipment's
 * form. Each DocumentCompleted then runs ProcessaPagina. It moves the shipment's PassosPI step
 * forward by filling fields through the helper methods, and on a result page it reads the protocol
 * and message. A finished shipment goes to ManterInformacaoPI, ObjetoAtual moves on and the next
 * form loads. Closing the form deletes the work file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MelmeRix.VippDesktop.Business;
using MelmeRix.VippDesktop.Entities;
using MelmeRix.VippDesktop.Entities.PI;
using MelmeRix.VippDesktop.Properties;

namespace MelmeRix.VippDesktop
{
    /// <summary>
    /// Walks each shipment of the work file through the inquiry form one at a time.
    /// _lPIs.ObjetoAtual is the index of the shipment in progress.
    /// </summary>
    public class TelaPI : Form
    {
        #region Importações

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [System.Security.Permissions.WebBrowserPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Level = System.Security.Permissions.WebBrowserPermissionLevel.Unrestricted)]
        private static extern bool InternetSetCookieEx(string lpszUrlName, string lpszCookieName, string lpszCookieData, uint dwFlags, IntPtr dwReserved);

        /// <summary>
        /// Sets a WinINet option. A zero handle applies the option to the whole process rather than
        /// to one session, and that is how TelaPI_Load calls it.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int dwBufferLength);

        #endregion Importações

        #region Variáveis

        /// <summary>
        /// Path of the work file, read on Load and deleted on close. The parameterless constructor
        /// leaves it empty, and File.Exists is then false, so nothing is deleted.
        /// </summary>
        private String _NomeArquivoTrabalho;
        /// <summary>
        /// Used only to load the work file; saving a finished shipment creates its own VippBusiness
        /// instance.
        /// </summary>
        private VippBusiness oVippBusiness = new VippBusiness();
        /// <summary>
        /// Holds every shipment and the index of the one in progress. It is replaced by the object
        /// CarregaArquivoTrabalho returns, so this first instance serves only as that call's input.
        /// </summary>
        private XmlPI _lPIs = new XmlPI();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser webBrowser2;
        private System.Windows.Forms.Label lblInstrucoes;
        private System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Label lblAviso;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.DataGridView grdObjetos;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// The browser where all form automation runs; its DocumentCompleted event drives
        /// ProcessaPagina.
        /// </summary>
        public System.Windows.Forms.WebBrowser VSBrowser;
        private System.Windows.Forms.LinkLabel lblAtualizar;

        #endregion Variáveis

        #region Construtores

        /// <summary>
        /// Chains to the path constructor with an empty path.
        /// </summary>
        public TelaPI() : this(String.Empty)
        {
        }

        public TelaPI(String ArquivoTrabalho)
        {
            // Only stores the path; the file is not read until the Load event.
            _NomeArquivoTrabalho = ArquivoTrabalho;

            // Creates the controls and wires the Load, FormClosing, DocumentCompleted,
            // RowPostPaint and click handlers.
            InitializeComponent();
        }

        #endregion Construtores

        #region Private Methods

        /// <summary>
        /// Deletes the work file on close. An IOException is only written to the console, and the
        /// form still closes.
        /// </summary>
        private void TelaPI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The existence check skips the delete for an empty path or a file already removed.
            if (System.IO.File.Exists(_NomeArquivoTrabalho))
            {
                try
                {
                    System.IO.File.Delete(_NomeArquivoTrabalho);
                }
                catch (System.IO.IOException iex)
                {
                    // Only IOException is caught here; any other exception from the delete leaves
                    // the handler.
                    Console.WriteLine(iex.Message);
                }
            }
        }

        /// <summary>
        /// Order matters: the option is set before any navigation, the work file is loaded before
        /// the defaults and the grid read _lPIs, and CargaBrowser runs last so DocumentCompleted
        /// starts with the list filled.
        /// </summary>
        private void TelaPI_Load(object sender, EventArgs e)
        {
            // Set before the first navigation so it covers every page the browser loads. The
            // 4-byte buffer holds the single int value.
            IntPtr optionPtr = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(optionPtr, 3);
            InternetSetOption(IntPtr.Zero, 81, optionPtr, 4);
            // The buffer is freed right after the call; this code does not keep it.
            Marshal.FreeHGlobal(optionPtr);

            //Carrega arquivo de trabalho
            _lPIs = oVippBusiness.CarregaArquivoTrabalho(_lPIs, _NomeArquivoTrabalho);

            // Must follow the load, because it reads the first loaded shipment.
            CarregaParametrosDefault();

            CarregaGrid();

            //Carrega Browser
            CargaBrowser();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so confirming here also removes the work file.
            DialogResult result = MessageBox.Show("Deseja realmente finalizar o VippDesktop?", "Atenção:", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Choosing No leaves the form and the current shipment as they are.
            if (result == DialogResult.Yes)
                Application.Exit();
        }

        /// <summary>
        /// Uses ObjetoAtual as the index, so callers that move to another shipment change the index
        /// before calling.
        /// </summary>
        private void CargaBrowser()
        {
            // The form-page check in ProcessaPagina expects this same FaleConosco code in the URL.
            VSBrowser.Navigate(PropriedadesGlobais.UrlSiteInteracao + _lPIs.lObjeto[_lPIs.ObjetoAtual].FaleConosco);
        }

        /// <summary>
        /// DocumentCompleted fires for every finished document, frames included. Any exception is
        /// discarded, so a failed step leaves PassosPI unchanged and the next page load retries
        /// from that step.
        /// </summary>
        private void VSBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                ProcessaPagina();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Advances the current object through the form using its PassosPI, which persists between
        /// page loads. The URL checks pick the form page or one of the two result pages, and only
        /// the form page fills fields.
        /// </summary>
        private void ProcessaPagina()
        {
            // Fetched once per pass; the three URL branches and the finishing check below all act
            // on this one shipment.
            ObjetoPI oObjeto = _lPIs.lObjeto[_lPIs.ObjetoAtual];

            //Preenchimento do formulário de reclamação.
            if (VSBrowser.Url.ToString().Contains("https://faleconosco.correios.com.br/faleconosco/app/cadastro/reclamacao/index.php?codigo=" + oObjeto.FaleConosco))
            {
                // Type 2 begins by choosing the subject combo. Any other type expects the
                // submotive list to be on the page already and only asks the page to load its
                // options.
                if (oObjeto.TipoFaleConosco.Equals(2))
                {
                    if (oObjeto.PassosPI.Equals(PassosPI.PI_Inicio))
                    {
                        // The subject comes from TipoPI with no child-count requirement. On
                        // success the step jumps straight to PI_Submotivo, which the submotive
                        // block lower down attempts in this same pass.
                        if (SelecionarCombo("codMotivoAssunto", string.Empty, oObjeto.TipoPI, "onchange"))
                            oObjeto.PassosPI = PassosPI.PI_Submotivo;

                        // Application.DoEvents keeps the browser processing while this loop waits.
                        // The loop ends once the element exists, or after 30 seconds.
                        DateTime limite = DateTime.Now.AddSeconds(30);
                        while (VSBrowser.Document.GetElementById("codSubmotivo2") == null && DateTime.Now < limite)
                        {
                            Application.DoEvents();
                            Thread.Sleep(200);
                        }
                    }
                    else if (oObjeto.PassosPI.Equals(PassosPI.PI_MotivoAssunto))
                    {
                        // Reached only when PassosPI is PI_MotivoAssunto; it advances once the
                        // submotive list holds more than one option.
                        HtmlElement submotivo = VSBrowser.Document.GetElementById("codSubmotivo2");
                        if (submotivo != null && submotivo.Children.Count > 1)
                            oObjeto.PassosPI = PassosPI.PI_Submotivo;
                    }
                }
                else
                {
                    if (oObjeto.PassosPI.Equals(PassosPI.PI_Inicio))
                    {
                        // Does nothing until the submotive list element exists, and the next page
                        // load tries again.
                        if (VSBrowser.Document.GetElementById("codSubmotivo2") != null)
                        {
                            HtmlElement motivoAssunto = VSBrowser.Document.GetElementById("codMotivoAssunto");
                            // Runs the page's own loader for the submotive list. The loop below
                            // waits until the list has more than one child, or 30 seconds; the
                            // step advances only when the list has loaded.
                            motivoAssunto.InvokeMember("carregaSubmotivos()");

                            DateTime limite = DateTime.Now.AddSeconds(30);
                            while (DateTime.Now < limite)
                            {
                                HtmlElement submotivo = VSBrowser.Document.GetElementById("codSubmotivo2");
                                if (submotivo != null && submotivo.Children.Count > 1)
                                    break;

                                Application.DoEvents();
                                Thread.Sleep(200);
                            }

                            // Checked again after the wait because the loop can also end on
                            // timeout. If the element is gone, this throws, the DocumentCompleted
                            // handler discards the exception and the step stays.
                            if (VSBrowser.Document.GetElementById("codSubmotivo2").Children.Count > 1)
                                oObjeto.PassosPI = PassosPI.PI_Submotivo;
                        }
                    }
                    else if (oObjeto.PassosPI > PassosPI.PI_Submotivo)
                    {
                        // Once past the submotive, a list back down to one child means the page
                        // has reloaded the list. The step goes back to PI_Submotivo so the choice
                        // is made again.
                        if (VSBrowser.Document.GetElementById("codSubmotivo2").Children.Count.Equals(1))
                            oObjeto.PassosPI = PassosPI.PI_Submotivo;
                    }
                }

                // Blocks run top to bottom in one pass, and a step set by one block runs in the
                // same pass only if its own block is lower down. Otherwise it waits for the next
                // DocumentCompleted, so reordering these blocks changes how far each page load
                // gets.
                if (oObjeto.PassosPI.Equals(PassosPI.PI_Submotivo))
                {
                    // Passing 2 means the choice is made only when the list has more than two
                    // children. Until then the step stays on PI_Submotivo.
                    if (SelecionarCombo("codSubmotivo2", string.Empty, oObjeto.MotivoPI, "onchange", 2))
                        oObjeto.PassosPI = PassosPI.PI_ClienteRemetente;
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_ClienteRemetente))
                {
                    // Requires the submotive list not to have exactly one child, matching the
                    // reset rule above; otherwise the step waits for another page load.
                    if (!VSBrowser.Document.GetElementById("codSubmotivo2").Children.Count.Equals(1))
                    {
                        // Checks the yes-radio for the sender question inside its container div.
                        // The step advances even if SelecionarRadio found no matching radio.
                        SelecionarRadio("divRadioClientePR", string.Empty, "clienteRemetentePR", "input", "yes", "onchange");
                        oObjeto.PassosPI = PassosPI.PI_PossuiContrato;
                    }
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_PossuiContrato))
                {
                    // An empty NrContrato selects the no-contract path. The same test decides
                    // which field ids are used in every later step.
                    if (!oObjeto.NrContrato.Equals(string.Empty))
                    {
                        SelecionarRadio("divRadioPossuiContratoRessarcimento", string.Empty, "comContratoPR", "input", "yes", "onclick");
                        oObjeto.PassosPI = PassosPI.PI_NumeroContrato;
                    }
                    else
                    {
                        SelecionarRadio("divRadioPossuiContratoRessarcimento", string.Empty, "semContratoPR", "input", "yes", "onclick");
                        oObjeto.PassosPI = PassosPI.PI_CodigoObjeto;
                    }
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_NumeroContrato))
                {
                    if (!oObjeto.NrContrato.Equals(string.Empty))
                    {
                        // The contract number is padded to 10 digits, e.g. "1234" becomes
                        // "0000001234"; PadLeft never shortens a longer value.
                        PreencherTexto("numeroContratoPR", string.Empty, oObjeto.NrContrato.PadLeft(10, '0'), "onchange");
                        oObjeto.PassosPI = PassosPI.PI_CartaoPostagem;
                    }
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_CartaoPostagem))
                {
                    // This step is gated on NrContrato, not NrCartao. The card number is padded to
                    // 10 digits the same way, e.g. "12345" becomes "0000012345".
                    if (!oObjeto.NrContrato.Equals(string.Empty))
                    {
                        PreencherTexto("cartaoPostagemPR", string.Empty, oObjeto.NrCartao.PadLeft(10, '0'), "onchange");
                        oObjeto.PassosPI = PassosPI.PI_CodigoObjeto;
                    }
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_CodigoObjeto))
                {
                    if (!oObjeto.NrContrato.Equals(string.Empty))
                    {
                        // The contract path types the label into the contract field and moves to
                        // the phone step. The no-contract path uses a separate field and first
                        // goes through the sender name and document.
                        PreencherTexto("codigoObjetoPR", string.Empty, oObjeto.Etiqueta, "onblur");
                        oObjeto.PassosPI = PassosPI.PI_Telefone;
                    }
                    else
                    {
                        PreencherTexto("codigoObjetoSemContratoPR", string.Empty, oObjeto.Etiqueta, "onblur");
                        oObjeto.PassosPI = PassosPI.PI_NomeRemetente;
                    }
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_NomeRemetente))
                {
                    // Sender name and document are filled only on the no-contract path; the
                    // contract path never reaches these two steps.
                    PreencherTexto("nomeRemetentePR", string.Empty, oObjeto.NomeEmpresa, "onblur");
                    oObjeto.PassosPI = PassosPI.PI_DocumentoRemetente;
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_DocumentoRemetente))
                {
                    // The document is typed exactly as stored, with no padding or formatting.
                    PreencherTexto("cpf_cnpj_remetentePR", string.Empty, oObjeto.DocumentoRemetente, "onblur");
                    oObjeto.PassosPI = PassosPI.PI_NomeDestinatario;
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_Telefone))
                {
                    long telefone;
                    // A failed parse leaves 0, so "0" is typed. Parsing also drops leading zeros,
                    // e.g. "01198765432" becomes "1198765432".
                    long.TryParse(oObjeto.TelefoneRemetente, out telefone);

                    // The phone goes into one of two fields, chosen by the same NrContrato test;
                    // both raise onkeypress after the value is set.
                    if (!oObjeto.NrContrato.Equals(string.Empty))
                        PreencherTexto("telefonePR", string.Empty, telefone.ToString(), "onkeypress");
                    else
                        PreencherTexto("telefoneContatoSemContratoPR", string.Empty, telefone.ToString(), "onkeypress");

                    oObjeto.PassosPI = PassosPI.PI_EmailResposta;
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_EmailResposta))
                {
                    if (!oObjeto.NrContrato.Equals(string.Empty))
                    {
                        PreencherTexto("emailRespostaPR", string.Empty, oObjeto.EmailRemetente, "onblur");
                        oObjeto.PassosPI = PassosPI.PI_NomeDestinatario;
                    }
                    else
                    {
                        PreencherTexto("emailRespostaSemContratoPR", string.Empty, oObjeto.EmailRemetente, "onblur");
                        // The no-contract path skips the recipient name here because it was typed
                        // before the phone, so it goes straight to packaging.
                        oObjeto.PassosPI = PassosPI.PI_TipoEmbalagem;
                    }
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_NomeDestinatario))
                {
                    if (!oObjeto.NrContrato.Equals(string.Empty))
                    {
                        // The contract path types only the recipient name and never the recipient
                        // document.
                        PreencherTexto("nomeDestinatarioPR", string.Empty, oObjeto.NomeDestinatario, "onblur");
                        oObjeto.PassosPI = PassosPI.PI_TipoEmbalagem;
                    }
                    else
                    {
                        PreencherTexto("nomeDestinatarioSemContratoPR", string.Empty, oObjeto.NomeDestinatario, "onblur");
                        oObjeto.PassosPI = PassosPI.PI_DocumentoDestinatario;
                    }
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_DocumentoDestinatario))
                {
                    PreencherTexto("cpf_cnpj_destinatarioPR", string.Empty, oObjeto.DocumentoDestinatario, "onblur");
                    // This sets PI_Telefone after the phone block has already been passed, so on
                    // the no-contract path the phone, email and later steps wait for the next
                    // DocumentCompleted. The contract path, by contrast, can run from PI_Submotivo
                    // to PI_AguardandoRetorno in a single pass.
                    oObjeto.PassosPI = PassosPI.PI_Telefone;
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_TipoEmbalagem))
                {
                    // An IdEmbalagem of "2" selects "E", and any other value selects "C".
                    string tipoEmbalagem = oObjeto.IdEmbalagem.Equals("2") ? "E" : "C";
                    // The return value is not checked, so the step advances even when the
                    // packaging combo is not found.
                    SelecionarCombo("tipoEmbalagemPR", string.Empty, tipoEmbalagem, "onchange");
                    oObjeto.PassosPI = PassosPI.PI_Termos;
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_Termos))
                {
                    // Raises onclick on the element with id termos. If that element is absent, the
                    // null reference reaches the DocumentCompleted handler and the step stays on
                    // PI_Termos for the next load.
                    ExecutaARef("termos", string.Empty, "onclick");
                    oObjeto.PassosPI = PassosPI.PI_ConfirmaTermos;
                }

                if (oObjeto.PassosPI.Equals(PassosPI.PI_ConfirmaTermos))
                {
                    // If the terms dialog's class contains "modal aberto", every link in it whose
                    // class contains "botao-principal" gets onclick, not only the first; class
                    // tests are case-insensitive through ToUpper.
                    HtmlElement termosDeUso = VSBrowser.Document.GetElementById("termos-de-uso");

                    if (termosDeUso.InnerText != null)
                    {
                        if (termosDeUso.GetAttribute("className").ToUpper().Contains("MODAL ABERTO"))
                        {
                            foreach (HtmlElement link in termosDeUso.GetElementsByTagName("a"))
                            {
                                if (link.GetAttribute("className").ToUpper().Contains("BOTAO-PRINCIPAL"))
                                    link.RaiseEvent("onclick");
                            }
                        }
                    }

                    // The javascript: URL runs in the current page, and "void 0" keeps the page
                    // from being replaced by the script's result. The scroll brings the terms and
                    // form into view for the captcha.
                    VSBrowser.Navigate("javascript:window.scrollTo(document.getElementById('termos').offsetLeft, document.getElementById('termos').offsetTop); void 0;");
                    HtmlElement formulario = VSBrowser.Document.GetElementById("formulario");
                    // ScrollIntoView(false) lines up the form's bottom edge with the visible area,
                    // after the script scroll toward the terms.
                    formulario.ScrollIntoView(false);

                    oObjeto.PassosPI = PassosPI.PI_Captcha;
                }

                // The user solves the captcha and submits, so these two steps pass straight
                // through. From here the object waits for one of the result pages.
                if (oObjeto.PassosPI.Equals(PassosPI.PI_Captcha))
                    oObjeto.PassosPI = PassosPI.PI_Enviar;

                if (oObjeto.PassosPI.Equals(PassosPI.PI_Enviar))
                    oObjeto.PassosPI = PassosPI.PI_AguardandoRetorno;
            }

            //Leitura do retorno da página de alerta.
            if (VSBrowser.Url.ToString().Contains("https://faleconosco.correios.com.br/faleconosco/app/cadastro/includes/retorno-alerta.php"))
            {
                // A short pause before reading the result page.
                Thread.Sleep(40);

                // Only a shipment that is waiting for a result is read, so reloading this page
                // after a result is set does not overwrite it.
                if (oObjeto.PassosPI.Equals(PassosPI.PI_AguardandoRetorno))
                {
                    HtmlElement div = VSBrowser.Document.GetElementById("saida");
                    if (div != null)
                    {
                        foreach (HtmlElement element in div.GetElementsByTagName("p"))
                        {
                            string texto = element.InnerText.ToUpper();

                            // Every paragraph is tested in order, so a later paragraph can
                            // override the state set by an earlier one. The protocol is read only
                            // after a registered-manifestation paragraph has been seen.
                            if (texto.Contains("NÃO") && texto.Contains("REGISTRADA") || texto.Contains("PRAZO") && texto.Contains("EXPIRA"))
                                oObjeto.PassosPI = PassosPI.PI_NaoRegistrado;

                            // && binds tighter than ||, so each side is its own all-words test.
                            // Example: a paragraph with NÃO and REGISTRADA sets PI_NaoRegistrado,
                            // but a later paragraph with MANIFESTAÇÃO, REGISTRADA and FINALIZADA
                            // changes the state to PI_ManifestacaoRegistrada.
                            if (texto.Contains("MANIFESTAÇÃO") && texto.Contains("REGISTRADA") && texto.Contains("FINALIZADA") || texto.Contains("JÁ EXISTE") && texto.Contains("REGISTRADA") && texto.Contains("OBJETO INFORMADO"))
                                oObjeto.PassosPI = PassosPI.PI_ManifestacaoRegistrada;

                            if (oObjeto.PassosPI.Equals(PassosPI.PI_ManifestacaoRegistrada))
                            {
                                // Once the state is PI_ManifestacaoRegistrada, a paragraph with
                                // both NÚMERO and PROTOCOLO supplies the protocol. The state then
                                // becomes PI_ProtocoloObtido, so later paragraphs do not enter
                                // this block.
                                if (texto.Contains("NÚMERO") && texto.Contains("PROTOCOLO"))
                                {
                                    foreach (HtmlElement font in element.GetElementsByTagName("font"))
                                    {
                                        // Only the first font element is used, trimmed.
                                        oObjeto.NrPI = font.InnerText.Trim();
                                        oObjeto.PassosPI = PassosPI.PI_ProtocoloObtido;
                                        break;
                                    }
                                }
                            }

                            // This test does not depend on the state, so any description paragraph
                            // replaces the message, whatever the other paragraphs set.
                            if (texto.Contains("DESCRIÇÃO RETORNO:"))
                            {
                                // Keeps the text after the first colon, e.g. "Descrição Retorno:
                                // Objeto entregue" gives "Objeto entregue".
                                oObjeto.MensagemGeracaoPI = element.InnerText.Substring(element.InnerText.IndexOf(':') + 1).Trim();
                                // The time recorded is the local clock at the moment of reading,
                                // not a time taken from the page.
                                oObjeto.DtGeracaoPI = DateTime.Now;
                            }
                        }

                        // A protocol becomes PI_ObjetoEntregue when the message reports delivery
                        // per tracking, otherwise PI_Registrado. A non-registration becomes
                        // PI_PrazoExpirado when the message mentions an expiring deadline,
                        // otherwise PI_Erro.
                        if (oObjeto.PassosPI.Equals(PassosPI.PI_NaoRegistrado) || oObjeto.PassosPI.Equals(PassosPI.PI_ProtocoloObtido))
                        {
                            // Upper-cased once so that each phrase test below ignores case.
                            string mensagem = oObjeto.MensagemGeracaoPI.ToUpper();

                            if (oObjeto.PassosPI.Equals(PassosPI.PI_ProtocoloObtido))
                            {
                                // Example: a message saying the object "teve sua entrega
                                // realizada" that also mentions rastreamento gives
                                // PI_ObjetoEntregue; a protocol with any other message gives
                                // PI_Registrado.
                                if (mensagem.Contains("TEVE SUA ENTREGA REALIZADA") && mensagem.Contains("RASTREAMENTO") || mensagem.Contains("SITUAÇÃO DE ENTREGUE") && mensagem.Contains("RASTREAMENTO"))
                                    oObjeto.PassosPI = PassosPI.PI_ObjetoEntregue;
                                else
                                    oObjeto.PassosPI = PassosPI.PI_Registrado;
                            }
                            else if (mensagem.Contains("PRAZO") && mensagem.Contains("EXPIRA"))
                                oObjeto.PassosPI = PassosPI.PI_PrazoExpirado;
                            else
                                oObjeto.PassosPI = PassosPI.PI_Erro;
                        }
                    }
                }
            }

            //Leitura do retorno da solicitação de ressarcimento.
            if (VSBrowser.Url.ToString().Contains("https://faleconosco.correios.com.br/faleconosco/app/cadastro/includes/retorno-solicitacao-ressarcimento.php"))
            {
                // The same short pause as on the alert page.
                Thread.Sleep(40);

                if (oObjeto.PassosPI.Equals(PassosPI.PI_AguardandoRetorno))
                {
                    HtmlElement div = VSBrowser.Document.GetElementById("saida");
                    if (div != null)
                    {
                        // The paragraphs are read once for each h4 whose text contains "COM
                        // SUCESSO". A page with no such heading leaves the shipment on
                        // PI_AguardandoRetorno.
                        foreach (HtmlElement titulo in div.GetElementsByTagName("h4"))
                        {
                            if (titulo.InnerText.ToUpper().Contains("COM SUCESSO"))
                            {
                                foreach (HtmlElement element in div.GetElementsByTagName("p"))
                                {
                                    string texto = element.InnerText.ToUpper();

                                    if (texto.Contains("NÚMERO") && texto.Contains("PROTOCOLO"))
                                    {
                                        foreach (HtmlElement font in element.GetElementsByTagName("font"))
                                        {
                                            // Unlike on the alert page, the protocol here is taken
                                            // without trimming.
                                            oObjeto.NrPI = font.InnerText;
                                            break;
                                        }
                                    }

                                    if (texto.Contains("DATA") && texto.Contains("MANIFESTAÇÃO"))
                                    {
                                        // The date is read as pt-BR "dd/MM/yyyy HH:mm:ss" and
                                        // converted to UTC, treating it as this machine's local
                                        // time.
                                        oObjeto.DtGeracaoPI = DateTime.ParseExact(element.InnerText.Substring(element.InnerText.IndexOf(':') + 1).Trim(), "dd/MM/yyyy HH:mm:ss", new CultureInfo("pt-BR")).ToUniversalTime();
                                    }

                                    if (texto.Contains("DESCRIÇÃO") && texto.Contains("RETORNO"))
                                    {
                                        // The text after the colon is not trimmed here, so any
                                        // space after the colon stays in the message.
                                        oObjeto.MensagemGeracaoPI = element.InnerText.Substring(element.InnerText.IndexOf(':') + 1);
                                        // PI_Registrado is set only when the description paragraph
                                        // appears. Without it the object stays on
                                        // PI_AguardandoRetorno.
                                        oObjeto.PassosPI = PassosPI.PI_Registrado;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Finaliza o objeto atual e segue para o próximo.
            if (oObjeto.PassosPI.Equals(PassosPI.PI_ObjetoEntregue) || oObjeto.PassosPI.Equals(PassosPI.PI_Registrado) || oObjeto.PassosPI.Equals(PassosPI.PI_PrazoExpirado) || oObjeto.PassosPI.Equals(PassosPI.PI_Erro))
            {
                // A protocol containing "UNDEFIN" in any case is not saved. The object returned by
                // ManterInformacaoPI replaces the list entry.
                if (!oObjeto.NrPI.ToUpper().Contains("UNDEFIN"))
                    _lPIs.lObjeto[_lPIs.ObjetoAtual] = new VippBusiness().ManterInformacaoPI(oObjeto);

                // On the last object there is no navigation and ObjetoAtual stays on it. The grid
                // is refreshed in both cases.
                if (_lPIs.ObjetoAtual + 1 < _lPIs.lObjeto.Count())
                {
                    // The index must move before CargaBrowser, since that method navigates to the
                    // form of the entry at ObjetoAtual.
                    _lPIs.ObjetoAtual += 1;
                    CargaBrowser();
                }

                // Refreshed after the index moves, so the grid selects the new current row and
                // shows the saved protocol and message.
                CarregaGrid();
            }
        }

        private void ExecutaARef(string IdDoElemento, string TagNameDoElemento, string RaiseEvent)
        {
            // When IdDoElemento is empty, TagNameDoElemento is looked up as an id, not as a tag
            // name. The same rule applies in the other helpers.
            HtmlElement htmlElement = IdDoElemento.Equals(string.Empty) ? VSBrowser.Document.GetElementById(TagNameDoElemento) : VSBrowser.Document.GetElementById(IdDoElemento);

            // If no element matches, htmlElement is null and this call throws to the caller.
            htmlElement.RaiseEvent(RaiseEvent);
        }

        private void PreencherTexto(string IdDoElemento, string TagNameDoElemento, string ValorSelecao, string RaiseEvent)
        {
            HtmlElement htmlElement = IdDoElemento.Equals(string.Empty) ? VSBrowser.Document.GetElementById(TagNameDoElemento) : VSBrowser.Document.GetElementById(IdDoElemento);

            // The event is raised after the value is set so the page's own scripts react to the
            // new value.
            htmlElement.SetAttribute("value", ValorSelecao);
            htmlElement.RaiseEvent(RaiseEvent);
        }

        private Boolean SelecionarCombo(string IdDoElemento, string TagNameDoElemento, string ValorSelecao, string RaiseEvent)
        {
            // A count of 0 applies no child-count requirement.
            return SelecionarCombo(IdDoElemento, TagNameDoElemento, ValorSelecao, RaiseEvent, 0);
        }

        /// <summary>
        /// Returns true only when a value was written and the event was raised.
        /// </summary>
        private Boolean SelecionarCombo(string IdDoElemento, string TagNameDoElemento, string ValorSelecao, string RaiseEvent, int QuantidadeElementos)
        {
            Boolean lRetorno = false;

            try
            {
                HtmlElement htmlElement = IdDoElemento.Equals(string.Empty) ? VSBrowser.Document.GetElementById(TagNameDoElemento) : VSBrowser.Document.GetElementById(IdDoElemento);

                // A positive count requires strictly more children than the count. Any exception,
                // including a missing element, yields false.
                if (QuantidadeElementos > 0)
                {
                    if (htmlElement.Children.Count > QuantidadeElementos)
                    {
                        if (htmlElement != null)
                        {
                            htmlElement.SetAttribute("value", ValorSelecao);
                            htmlElement.RaiseEvent(RaiseEvent);

                            lRetorno = true;
                        }
                    }
                    else
                    {
                        lRetorno = false;
                    }
                }
                else
                {
                    // With no count given, a missing element returns false without throwing.
                    if (htmlElement != null)
                    {
                        htmlElement.SetAttribute("value", ValorSelecao);
                        htmlElement.RaiseEvent(RaiseEvent);

                        lRetorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                lRetorno = false;
            }

            return lRetorno;
        }

        /// <summary>
        /// Searches only inside the container, among elements of the given tag, and writes
        /// ValorSelecao to the Checked attribute exactly as given, e.g. "yes".
        /// </summary>
        private void SelecionarRadio(string IdDoElemento, string TagNameDoElemento, string SegundoIdDoElemento, string SegundoTagNameDoElemento, string ValorSelecao, string RaiseEvent)
        {
            HtmlElement htmlElement = IdDoElemento.Equals(string.Empty) ? VSBrowser.Document.GetElementById(TagNameDoElemento) : VSBrowser.Document.GetElementById(IdDoElemento);

            // This null test applies to the container's text; a missing container throws before it
            // is reached.
            if (htmlElement.InnerText != null)
            {
                // Only the first descendant with the matching id is checked and gets the event.
                foreach (HtmlElement elemento in htmlElement.GetElementsByTagName(SegundoTagNameDoElemento))
                {
                    // The id comparison is exact and case-sensitive.
                    if (elemento.Id.Equals(SegundoIdDoElemento))
                    {
                        elemento.SetAttribute("Checked", ValorSelecao);
                        elemento.RaiseEvent(RaiseEvent);
                        break;
                    }
                }
            }
        }

        private void CarregaGrid()
        {
            //Carrega Grid

            try
            {
                // Projects to three columns, Etiqueta, NrPI and MensagemGeracaoPI, which the
                // indexes below rely on. Any failure leaves the grid as far as it got.
                grdObjetos.DataSource = _lPIs.lObjeto.Select(oPI => new
                {
                    oPI.Etiqueta,
                    oPI.NrPI,
                    oPI.MensagemGeracaoPI
                }).ToList().Cast<dynamic>().ToList();

                // Selects and scrolls to the shipment in progress.
                grdObjetos.Rows[_lPIs.ObjetoAtual].Selected = true;
                // Scrolls so the selected row is the first row shown.
                grdObjetos.FirstDisplayedScrollingRowIndex = grdObjetos.SelectedRows[0].Index;

                foreach (DataGridViewColumn col in grdObjetos.Columns)
                {
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    // Only the second column, the PI number, has centered cells; every header is
                    // centered.
                    if (col.Index.Equals(1))
                    {
                        col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }

                // Example: a width of 678 leaves 638. Then 15% is 95, raised to the 120 minimum,
                // and the fill column starts at 446.
                int iDatagridWidth = grdObjetos.Width - 40;
                int coluna1 = (int)(iDatagridWidth * 0.15);

                // The first two columns share the same width, with a minimum of 120.
                grdObjetos.Columns[0].Width = (coluna1 < 120 ? 120 : coluna1);
                grdObjetos.Columns[1].Width = (coluna1 < 120 ? 120 : coluna1);
                // Column headers come from the projected property names, so only these two are
                // renamed.
                grdObjetos.Columns[1].HeaderText = "Número PI";
                grdObjetos.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                grdObjetos.Columns[2].Width = (int)(iDatagridWidth * 0.70);
                grdObjetos.Columns[2].HeaderText = "Status Processamento";
            }
            catch (Exception ex)
            {
            }
        }

        private void CarregaParametrosDefault()
        {
            try
            {
                // Settings are taken from the first object only. With an empty list the exception
                // is ignored and the settings are unchanged.
                Settings.Default.EmailRemetente = _lPIs.lObjeto[0].EmailRemetente;
                // These values are set here but not saved in this method.
                Settings.Default.MensagemPI = _lPIs.lObjeto[0].MensagemPI;
                // The shipment's ConteudoPI is stored in the ConteudoAR setting.
                Settings.Default.ConteudoAR = _lPIs.lObjeto[0].ConteudoPI;
            }
            catch (Exception ex)
            {
            }
        }

        private void lblAtualizar_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Loads in the same browser and replaces the inquiry page. The link is disabled in the
            // designer.
            VSBrowser.Navigate("http://melmerix.com.br/downloads/");
        }

        /// <summary>
        /// Draws the number after the row is painted, 10 pixels right of and 4 pixels below the
        /// row's top-left corner, in the row-header text color.
        /// </summary>
        private void grdObjetos_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var grid = sender as DataGridView;
            // Row headers show 1-based numbers, so row 0 shows "1".
            var rowIdx = (e.RowIndex + 1).ToString();

            // The brush is created and disposed for each painted row.
            using (SolidBrush brush = new SolidBrush(grid.RowHeadersDefaultCellStyle.ForeColor))
            {
                e.Graphics.DrawString(rowIdx, e.InheritedRowStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
            }
        }

        #endregion Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container only when disposing is true; the base call runs in both
        /// cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a top panel with the instructions, grid, notice and exit button, and a
        /// filling panel that holds VSBrowser. VSBrowser suppresses script errors and has no
        /// context menu or drop support, and the form starts maximized.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelaPI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAtualizar = new System.Windows.Forms.LinkLabel();
            this.grdObjetos = new System.Windows.Forms.DataGridView();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.btnSair = new System.Windows.Forms.Button();
            this.lblAviso = new System.Windows.Forms.Label();
            this.lblInstrucoes = new System.Windows.Forms.Label();
            this.webBrowser2 = new System.Windows.Forms.WebBrowser();
            this.panel2 = new System.Windows.Forms.Panel();
            this.VSBrowser = new System.Windows.Forms.WebBrowser();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdObjetos)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gold;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblAtualizar);
            this.panel1.Controls.Add(this.grdObjetos);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Controls.Add(this.lblAviso);
            this.panel1.Controls.Add(this.lblInstrucoes);
            this.panel1.Controls.Add(this.webBrowser2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1653, 147);
            this.panel1.TabIndex = 0;
            // 
            // lblAtualizar
            // 
            this.lblAtualizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAtualizar.BackColor = System.Drawing.Color.Transparent;
            this.lblAtualizar.Enabled = false;
            this.lblAtualizar.Font = new System.Drawing.Font("Segoe UI Semilight", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAtualizar.Location = new System.Drawing.Point(1540, 11);
            this.lblAtualizar.Name = "lblAtualizar";
            this.lblAtualizar.Size = new System.Drawing.Size(100, 66);
            this.lblAtualizar.TabIndex = 31;
            this.lblAtualizar.TabStop = true;
            this.lblAtualizar.Text = "Verificar Atualização Vipp Desktop";
            this.lblAtualizar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAtualizar.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAtualizar_LinkClicked);
            // 
            // grdObjetos
            // 
            this.grdObjetos.AllowUserToAddRows = false;
            this.grdObjetos.AllowUserToDeleteRows = false;
            this.grdObjetos.AllowUserToResizeColumns = false;
            this.grdObjetos.AllowUserToResizeRows = false;
            this.grdObjetos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdObjetos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdObjetos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdObjetos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdObjetos.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdObjetos.Location = new System.Drawing.Point(450, -1);
            this.grdObjetos.MultiSelect = false;
            this.grdObjetos.Name = "grdObjetos";
            this.grdObjetos.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdObjetos.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdObjetos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdObjetos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdObjetos.Size = new System.Drawing.Size(678, 147);
            this.grdObjetos.TabIndex = 30;
            this.grdObjetos.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdObjetos_RowPostPaint);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.BackColor = System.Drawing.Color.Transparent;
            this.lblTitulo.Cursor = System.Windows.Forms.Cursors.Help;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblTitulo.Location = new System.Drawing.Point(3, 8);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(168, 25);
            this.lblTitulo.TabIndex = 25;
            this.lblTitulo.Text = "Instruções de Uso:";
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSair.Font = new System.Drawing.Font("Segoe UI Semilight", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSair.Location = new System.Drawing.Point(1535, 104);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(105, 36);
            this.btnSair.TabIndex = 23;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // lblAviso
            // 
            this.lblAviso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAviso.BackColor = System.Drawing.Color.Transparent;
            this.lblAviso.Cursor = System.Windows.Forms.Cursors.Help;
            this.lblAviso.Font = new System.Drawing.Font("Segoe UI Semibold", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAviso.ForeColor = System.Drawing.Color.Red;
            this.lblAviso.Location = new System.Drawing.Point(1134, 8);
            this.lblAviso.Name = "lblAviso";
            this.lblAviso.Size = new System.Drawing.Size(395, 132);
            this.lblAviso.TabIndex = 22;
            this.lblAviso.Text = "A página abaixo é de terceiros e está sujeita a alterações. Não nos responsabilizamos pelo conteúdo publicado na mesma.";
            this.lblAviso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInstrucoes
            // 
            this.lblInstrucoes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.lblInstrucoes.AutoSize = true;
            this.lblInstrucoes.BackColor = System.Drawing.Color.Transparent;
            this.lblInstrucoes.Cursor = System.Windows.Forms.Cursors.Help;
            this.lblInstrucoes.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstrucoes.Location = new System.Drawing.Point(3, 40);
            this.lblInstrucoes.Name = "lblInstrucoes";
            this.lblInstrucoes.Size = new System.Drawing.Size(403, 100);
            this.lblInstrucoes.TabIndex = 21;
            this.lblInstrucoes.Text = "1. Confira as informações preenchidas na tela.\r\n2. Valide o captcha (Não sou Robô).\r\n3. Clique em 'ENVIAR'.\r\n4. Aguarde o próximo iniciar na sequência.";
            // 
            // webBrowser2
            // 
            this.webBrowser2.Location = new System.Drawing.Point(1287, 8);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = "webBrowser2";
            this.webBrowser2.ScrollBarsEnabled = false;
            this.webBrowser2.Size = new System.Drawing.Size(60, 87);
            this.webBrowser2.TabIndex = 14;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel2.Controls.Add(this.VSBrowser);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 147);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1653, 573);
            this.panel2.TabIndex = 1;
            // 
            // VSBrowser
            // 
            this.VSBrowser.AllowWebBrowserDrop = false;
            this.VSBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.VSBrowser.IsWebBrowserContextMenuEnabled = false;
            this.VSBrowser.Location = new System.Drawing.Point(0, 3);
            this.VSBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.VSBrowser.Name = "VSBrowser";
            this.VSBrowser.ScriptErrorsSuppressed = true;
            this.VSBrowser.ScrollBarsEnabled = false;
            this.VSBrowser.Size = new System.Drawing.Size(1653, 570);
            this.VSBrowser.TabIndex = 0;
            this.VSBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.VSBrowser_DocumentCompleted);
            // 
            // TelaPI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(1653, 720);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "TelaPI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Solicita Pedido de Informação";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TelaPI_FormClosing);
            this.Load += new System.EventHandler(this.TelaPI_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdObjetos)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
