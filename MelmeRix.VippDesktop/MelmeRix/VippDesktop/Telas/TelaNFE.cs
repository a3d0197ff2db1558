/*
 * Runs an embedded browser through the public NF-e query pages, copies the invoice data it scrapes
 * into a shared DadosPostagemNFe work object, posts that object as JSON, and fills the posting
 * form with it. Each completed top-level page runs CarregarValores, which picks its step from the
 * current URL. On the captcha page it clicks through to the full query. On the summary page it
 * scrapes each tab with the static Obter helpers and then posts. On the start page it reloads the
 * work object from the page text, and on the posting form it copies the fields into inputs. The
 * work object is loaded from the work file on Load, and that file is deleted when the form closes.
 */
#pragma warning disable CA1416

using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using MelmeRix.VippDesktop.Entities;
using Newtonsoft.Json;
using MelmeRix.VippDesktop.Entities.ParserObjects;
using MelmeRix.VippDesktop.Business;
using System.Data;
using System.Text.RegularExpressions;
using System.Security.Permissions;

namespace MelmeRix.VippDesktop.MelmeRix.VippDesktop.Telas
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class TelaNFE : Form
    {
        #region  ATRIBUTOS

        VippBusiness oVippBusiness = new VippBusiness();
        /// <summary>
        /// Shared state for every step. It starts empty, is replaced on Load and on the start page,
        /// is changed in place by the Obter helpers and the form filling, and is serialized for the
        /// post.
        /// </summary>
        DadosPostagemNFe _ObjetoTrabalho = new DadosPostagemNFe();
        /// <summary>
        /// Path of the work file. It is read on Load and deleted on close, and it is String.Empty
        /// when the form is built by the parameterless constructor.
        /// </summary>
        private string _NomeArquivoTrabalho;

        public string obs;

        #endregion

        #region  -- Construtores ------------------------------------------------

        /// <summary>
        /// An empty path makes File.Exists return false on close, so nothing is deleted in that
        /// case.
        /// </summary>
        public TelaNFE() : this(String.Empty)
        {

        }

        public TelaNFE(string ArquivoTrabalho)
        {
            _NomeArquivoTrabalho = ArquivoTrabalho;
            // InitializeComponent must run before CargaBrowser, because it creates VSBrowser.
            InitializeComponent();
            CargaBrowser();
        }

        #endregion

        #region  -- Atributos / métodos - Eventos

        /// <summary>
        /// DocumentCompleted can fire more than once for one navigation when a page has frames.
        /// Only the completion of the page itself runs CarregarValores, since a repeat would scrape
        /// and post the page again.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url.Equals(VSBrowser.Url))
                CarregarValores();
        }

        private void TelaNFE_Load(object sender, EventArgs e)
        {
            // The business layer fills the work object from the work file, and every later scrape
            // writes into this returned instance.
            _ObjetoTrabalho = oVippBusiness.CarregaArquivoTrabalho(_ObjetoTrabalho, _NomeArquivoTrabalho);
        }
        // Carregar o NavegadorVSBrowser
        private void CargaBrowser()
        {
            // The handler is attached before the first Navigate, so the completion of that first
            // page also reaches CarregarValores.
            VSBrowser.DocumentCompleted +=
                new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);

            VSBrowser.Navigate(PropriedadesGlobais.UrlSiteInteracao);
            VSBrowser.ScriptErrorsSuppressed = true;

            // Drop and the context menu are turned on here, overriding the false values the
            // designer sets.
            VSBrowser.AllowNavigation = true;
            VSBrowser.AllowWebBrowserDrop = true;
            VSBrowser.IsWebBrowserContextMenuEnabled = true;
            VSBrowser.ObjectForScripting = true;

        }

        /// <summary>
        /// Keeps only ASCII letters, digits, underscore and dot, so accented letters, spaces,
        /// slashes and colons are dropped; for example, "ab-c 1.2" gives "abc1.2".
        /// </summary>
        public static string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, "[^a-zA-Z0-9_.]+", "", RegexOptions.Compiled);
        }

        private void CarregarValores()
        {
            // The four URL checks below are separate ifs rather than else-ifs, so each completed
            // page is tested against all of them. This first check uses a prefix match, so any
            // tipoConteudo value matches the captcha query page.
            if (VSBrowser.Url.ToString().Contains("http://www.nfe.fazenda.gov.br/portal/consultaRecaptcha.aspx?tipoConsulta=resumo&tipoConteudo="))
            {

                VSBrowser.Enabled = true;

                HtmlElementCollection colElementos = VSBrowser.Document.GetElementsByTagName("a");

                foreach (HtmlElement element in colElementos)
                {
                    // Only the first link whose HTML contains both words is clicked, which moves
                    // the portal on to its full query.
                    if (element.OuterHtml.Contains("Consultar") && element.OuterHtml.Contains("Completa"))

                    {
                        element.InvokeMember("click");
                        break;
                    }
                }
            }

            // Summary page: the browser is disabled while the DOM is read and enabled again just
            // before the post.
            if (VSBrowser.Url.ToString().Contains("http://www.nfe.fazenda.gov.br/portal/consultaResumo.aspx?tipoConteudo="))
            {

                VSBrowser.Enabled = false;
                HtmlElementCollection col = VSBrowser.Document.GetElementsByTagName("div");
                foreach (HtmlElement element in col)
                {
                    // The IE-based control exposes the class attribute as "className", and
                    // upper-casing makes the match case-insensitive.
                    if (element.GetAttribute("className").ToUpper().Contains("INDENTACAOCONTEUDO"))
                    {
                        if (element.InnerHtml.ToUpper().Contains("DADOS GERAIS"))
                        {
                            foreach (HtmlElement item in element.GetElementsByTagName("span"))
                            {
                                // Only the first span is read, with every space removed; this
                                // value later goes to txtObsCliente2.
                                _ObjetoTrabalho.VolumeObjeto.ObservacaoUm = item.InnerText == null ? "" : item.InnerText.Replace(" ", "");
                                break;
                            }
                        }


                    }
                    // The tab container holds one div per tab; each div is told apart by its Id,
                    // which is null-checked before being upper-cased.
                    if (element.GetAttribute("className").ToUpper().Contains("ABA_CONTAINER"))
                    {
                        foreach (HtmlElement item in element.GetElementsByTagName("div"))
                        {
                            if (item.Id != null)
                            {

                                if (item.Id.ToUpper() == "NFE")
                                {

                                    foreach (HtmlElement item2 in item.GetElementsByTagName("legend"))
                                    {
                                        // There is no break after this branch, so the legend loop
                                        // goes on and can still reach the status legend. The rows
                                        // tried are all rows of the NFE tab, not only those under
                                        // this legend.
                                        if (item2.InnerText.ToUpper().Contains("DADOS DA NF-E"))
                                        {
                                            foreach (HtmlElement item3 in item.GetElementsByTagName("tr"))
                                            {
                                                try
                                                {
                                                    // The first row that ObterDadosNFe finishes without
                                                    // throwing ends the loop; a row that throws is
                                                    // skipped and the next one is tried.
                                                    ObterDadosNFe(_ObjetoTrabalho, item3);
                                                    break;
                                                }
                                                catch (Exception) { }

                                            }
                                        }
                                        if (item2.InnerText.ToUpper().Contains("SITUAÇÃO ATUAL"))
                                        {
                                            foreach (HtmlElement item3 in item.GetElementsByTagName("tr"))
                                            {
                                                // Only rows that mention the use authorization are
                                                // passed on, and the first one that parses ends the
                                                // search.
                                                if (item3.InnerText.ToUpper().Contains("AUTORIZAÇÃO DE USO"))
                                                {
                                                    try
                                                    {
                                                        ObterProtocolo(_ObjetoTrabalho, item3);
                                                        break;
                                                    }
                                                    catch (Exception) { }

                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                                else if (item.Id.ToUpper() == "DESTREM")
                                {
                                    foreach (HtmlElement item2 in item.GetElementsByTagName("legend"))
                                    {
                                        if (item2.InnerText.ToUpper().Contains("DADOS DO DESTINATÁRIO"))
                                        {
                                            // Unlike the other tabs, every row is passed on,
                                            // because recipient fields are spread over several
                                            // rows; a row that throws is skipped and the rest are
                                            // still read.
                                            foreach (HtmlElement item3 in item.GetElementsByTagName("tr"))
                                            {
                                                try
                                                {
                                                    ObterDadosDestinatario(_ObjetoTrabalho, item3);
                                                }
                                                catch (Exception) { }
                                            }
                                            break;
                                        }
                                    }
                                }
                                else if (item.Id.ToUpper() == "PROD")
                                {
                                    foreach (HtmlElement item2 in item.GetElementsByTagName("table"))
                                    {
                                        // Only the first table whose class contains "TOGGLE BOX"
                                        // is read, and only its first row that parses without an
                                        // exception.
                                        if (item2.GetAttribute("className").ToUpper().Contains("TOGGLE BOX"))
                                        {
                                            foreach (HtmlElement item3 in item2.GetElementsByTagName("tr"))
                                            {
                                                try
                                                {
                                                    ObterDeclaracaoConteudo(_ObjetoTrabalho, item3);
                                                    break;
                                                }
                                                catch (Exception) { }

                                            }
                                            break;
                                        }
                                    }
                                }
                                else if (item.Id.ToUpper() == "ABA_NFT_7")
                                {
                                    foreach (HtmlElement item2 in item.GetElementsByTagName("table"))
                                    {
                                        // The first BOX table with more than 200 characters of
                                        // text is used, and only its first span becomes the
                                        // observation.
                                        if (item2.GetAttribute("className").ToUpper().Contains("BOX") && item2.InnerText.Length > 200)
                                        {
                                            foreach (HtmlElement item3 in item2.GetElementsByTagName("span"))
                                            {
                                                try
                                                {

                                                    ObterObservacao(_ObjetoTrabalho, item3);
                                                    break;
                                                }
                                                catch (Exception) { }

                                            }
                                            break;
                                        }
                                    }
                                }

                            }

                        }

                    }

                }

                VSBrowser.Enabled = true;
                // Posts the work object as JSON in the request body, in UTF-8 so accented letters
                // are kept.
                VSBrowser.Navigate(_ObjetoTrabalho.Site, String.Empty, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(_ObjetoTrabalho)), "Content-Type: application/x-www-form-urlencoded\r\n");

            }

            // Start page: hyphens are stripped from the page text before the business layer
            // rebuilds the work object from it. The browser is then sent back to the interaction
            // URL.
            if (VSBrowser.Url.ToString().Equals(_ObjetoTrabalho.PaginaParaInicio))
            {
                _ObjetoTrabalho = oVippBusiness.CarregaArquivoTrabalho(VSBrowser.DocumentText.Replace("-", ""), _ObjetoTrabalho);


                VSBrowser.Navigate(PropriedadesGlobais.UrlSiteInteracao);
            }

            // The host is compared case-insensitively by upper-casing it.
            // Only the posting form itself is filled; other pages of the host lack its fields.
            if (_ObjetoTrabalho != null && VSBrowser.Url.Host.ToUpper().Contains("VIPP.MELMERIX") && VSBrowser.Document.GetElementById("txtVlrDec") != null)
            {
                // txtVlrDec receives the value before the comma is changed to a dot below. For
                // example, "150,00" goes into txtVlrDec as "150,00" and into txtVlrNF as "150.00".
                VSBrowser.Document.GetElementById("txtVlrDec").InnerText = _ObjetoTrabalho.NotaFiscal.VlrTotalNota;
                VSBrowser.Document.GetElementById("txtCepDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Cep;
                VSBrowser.Document.GetElementById("txtPeso").InnerText = _ObjetoTrabalho.VolumeObjeto.Peso;
                VSBrowser.Document.GetElementById("txtAltura").InnerText = _ObjetoTrabalho.VolumeObjeto.Altura;
                VSBrowser.Document.GetElementById("txtLargura").InnerText = _ObjetoTrabalho.VolumeObjeto.Largura;
                VSBrowser.Document.GetElementById("txtComprimento").InnerText = _ObjetoTrabalho.VolumeObjeto.Comprimento;

                VSBrowser.Document.GetElementById("txtNomeDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Nome;
                VSBrowser.Document.GetElementById("txtLogradouroDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Endereco;
                VSBrowser.Document.GetElementById("txtNumeroDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Numero;
                VSBrowser.Document.GetElementById("txtComplementoDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Complemento;
                VSBrowser.Document.GetElementById("txtBairroDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Bairro;
                VSBrowser.Document.GetElementById("txtCidadeDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Cidade;
                // The state drop-down is set through its value attribute, so the UF text must
                // match an option value.
                VSBrowser.Document.GetElementById("cmbUFDestinatario").SetAttribute("value", _ObjetoTrabalho.Destinatario.UF);
                VSBrowser.Document.GetElementById("txtFoneDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Telefone;
                // Both the landline and mobile fields receive the same Telefone value.
                VSBrowser.Document.GetElementById("txtCelDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Telefone;
                VSBrowser.Document.GetElementById("txtEMailDestinatario").InnerText = _ObjetoTrabalho.Destinatario.Email;

                VSBrowser.Document.GetElementById("txtSerieNF").InnerText = _ObjetoTrabalho.NotaFiscal.SerieNotaFiscal;
                // This rewrites the stored value itself, so any later fill or post sees the dotted
                // form.
                _ObjetoTrabalho.NotaFiscal.VlrTotalNota = _ObjetoTrabalho.NotaFiscal.VlrTotalNota.Replace(',', '.');
                VSBrowser.Document.GetElementById("txtNroNF").InnerText = _ObjetoTrabalho.NotaFiscal.NrNotaFiscal;
                VSBrowser.Document.GetElementById("txtVlrNF").InnerText = _ObjetoTrabalho.NotaFiscal.VlrTotalNota;
                VSBrowser.Document.GetElementById("txtObsCliente2").InnerText = _ObjetoTrabalho.VolumeObjeto.ObservacaoUm;
                VSBrowser.Document.GetElementById("cmbUFDestinatario").InnerText.Replace("-", _ObjetoTrabalho.Destinatario.UF);
            }

        }


        /// <summary>
        /// Each cell is matched by its label in upper-cased inner HTML; the angle brackets make the
        /// label match only as a whole element text. Inside a matched cell every span overwrites
        /// the field, so the last span wins. Exceptions are not caught here, so they reach the
        /// caller, which then tries the next row.
        /// </summary>
        private static void ObterDadosNFe(DadosPostagemNFe oDados, HtmlElement oTR)
        {

            foreach (HtmlElement item in oTR.GetElementsByTagName("td"))
            {

                if (item.InnerHtml.ToUpper().Contains(">SÉRIE<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.NotaFiscal.SerieNotaFiscal = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">NÚMERO<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.NotaFiscal.NrNotaFiscal = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }
                else if (item.InnerHtml.Replace("&nbsp;", " ").ToUpper().Contains(">DATA DE EMISSÃO<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        // Parsing and formatting both use the current culture. With a "dd/MM/yyyy
                        // HH:mm:ss" format the stripped text has 14 digits, so the result becomes
                        // "ddMMyyyy HHmmss". A shorter result makes Substring throw, and that ends
                        // this row.
                        string iDate = RemoveSpecialCharacters(Convert.ToDateTime(itemNumNota.InnerText).ToString());
                        oDados.NotaFiscal.DtNotaFiscal = itemNumNota.InnerText == null ? "" : iDate.Substring(0, 8) + " " + iDate.Substring(8, 6);
                    }
                }
                else if (item.InnerHtml.Replace("&nbsp;", " ").Replace("\rn", " ").Replace("\r", " ").Replace("\n", " ").ToUpper().Contains("VALOR TOTAL DA NOTA FISCAL"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.NotaFiscal.VlrTotalNota = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }
                else if (item.InnerHtml.Replace("&nbsp;", " ").Replace("\rn", " ").Replace("\r", " ").Replace("\n", " ").ToUpper().Contains("CHAVE DE ACESSO"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.TokenArquivo = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }

            }

        }

        /// <summary>
        /// Fields persist across calls, because the caller passes each row separately into the same
        /// object. A cell whose label matches no branch leaves the data unchanged.
        /// </summary>
        private static void ObterDadosDestinatario(DadosPostagemNFe oDados, HtmlElement oTR)
        {

            foreach (HtmlElement item in oTR.GetElementsByTagName("td"))
            {

                if (item.InnerHtml.ToUpper().Contains(">NOME / RAZÃO SOCIAL"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.Destinatario.Nome = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">CPF<") || item.InnerHtml.ToUpper().Contains(">CNPJ<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.Destinatario.CnpjCpf = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">ENDEREÇO<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.Destinatario.Endereco = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                        // Numero keeps every digit found anywhere in the address, joined together;
                        // for example, "AB 12 C3" gives "123".
                        oDados.Destinatario.Numero = Regex.Replace(itemNumNota.InnerText, @"[^0-9]", "");
                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">BAIRRO / DISTRITO"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.Destinatario.Bairro = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                        // The district text is cut out of the address literally, thanks to
                        // Regex.Escape. This only works if the address row was read in an earlier
                        // call or an earlier cell.
                        oDados.Destinatario.Endereco = Regex.Replace(oDados.Destinatario.Endereco, Regex.Escape(itemNumNota.InnerText), "");
                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">CEP<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.Destinatario.Cep = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">TELEFONE<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.Destinatario.Telefone = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText.Replace("-", "");
                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">MUNICÍPIO<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        string iCidade = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText.Replace("\r", "");
                        // The text after the first '-' is kept and trimmed, so "code - name" gives
                        // "name". With no '-', IndexOf returns -1 and the whole text is kept.
                        oDados.Destinatario.Cidade = iCidade.Substring(iCidade.IndexOf('-') + 1).Trim();


                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">UF<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.Destinatario.UF = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }
                else if (item.InnerHtml.ToUpper().Contains(">INSCRIÇÃO ESTADUAL<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oDados.Destinatario.IeRg = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }
                }

                else if (item.InnerHtml.ToUpper().Contains(">E-MAIL<"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        string eMail = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                        // Text without '@' is ignored, so any earlier Email value stays.
                        if (eMail.IndexOf('@') >= 0)
                        {

                            oDados.Destinatario.Email = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                        }

                    }
                }

            }

        }

        /// <summary>
        /// Builds one ItemConteudo across the cells of a row, in document order. A NUMERO cell
        /// starts a new item, and the VB cell adds the current item to the list. For that reason
        /// the value cell must come after the number, description and quantity cells.
        /// </summary>
        private static void ObterDeclaracaoConteudo(DadosPostagemNFe oDados, HtmlElement oTR)
        {


            ItemConteudo oItem = new ItemConteudo();

            foreach (HtmlElement item in oTR.GetElementsByTagName("td"))
            {
                if (item.GetAttribute("className").ToUpper().Contains("FIXO-PROD-SERV-NUMERO"))
                {
                    oItem = new ItemConteudo();
                    int vInt = 0;

                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        // The current culture is used; text that does not parse leaves vInt at 0,
                        // so IdConteudo becomes 0.
                        int.TryParse(itemNumNota.InnerText, out vInt);
                        oItem.IdConteudo = vInt;
                    }


                }
                else if (item.GetAttribute("className").ToUpper().Contains("FIXO-PROD-SERV-DESCRICAO"))
                {
                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oItem.DescricaoConteudo = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                    }

                }
                else if (item.GetAttribute("className").ToUpper().Contains("FIXO-PROD-SERV-QTD"))
                {
                    int vInt = 0;

                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        // With the pt-BR culture and NumberStyles.Any, "2,0000" parses as 2, while
                        // text that does not parse gives 0.
                        int.TryParse(itemNumNota.InnerText, NumberStyles.Any, new CultureInfo("pt-br"), out vInt);
                        oItem.Quantidade = vInt;

                    }
                }
                else if (item.GetAttribute("className").ToUpper().Contains("FIXO-PROD-SERV-VB"))
                {


                    foreach (HtmlElement itemNumNota in item.GetElementsByTagName("span"))
                    {
                        oItem.Valor = itemNumNota.InnerText == null ? "" : itemNumNota.InnerText;
                        // The current item is added once for each span in the value cell.
                        oDados.VolumeObjeto.DeclaracaoConteudo.ItemConteudo.Add(oItem);

                    }

                }

            }


        }

        private static void ObterObservacao(DadosPostagemNFe oDados, HtmlElement oTR)
        {

                // The whole span text, including line breaks, becomes the invoice observation.
                oDados.NotaFiscal.Observacao = oTR.InnerText == null ? "" : oTR.InnerText;

        }

        /// <summary>
        /// Takes the first span whose text, with double quotes removed, parses as a Double in the
        /// current culture. Spans that do not parse throw FormatException, which is caught so the
        /// next span is tried.
        /// </summary>
        private static void ObterProtocolo(DadosPostagemNFe oDados, HtmlElement oTR)
        {

            foreach (HtmlElement item in oTR.GetElementsByTagName("span"))
            {
                try
                {


                    string vValor = item.InnerText == null ? "" : item.InnerText.Replace("\"", "");
                    Double.Parse(vValor);
                    // The text is stored rather than the parsed number, so leading zeros and
                    // digits beyond Double precision are kept.
                    oDados.NotaFiscal.ProtocoloNotaFiscal = vValor;
                    break;


                }
                catch (FormatException)
                {

                }

            }

        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Deseja realmente finalizar o VippDesktop?", "Atenção:", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                // Application.Exit ends the whole application, not only this form.
                Application.Exit();
            }
        }

        private void TelaNFE_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The work file is used for one session only: it is deleted whenever the form closes,
            // however the close was started.
            if (File.Exists(_NomeArquivoTrabalho))
            {
                try
                {
                    File.Delete(_NomeArquivoTrabalho);
                }
                catch (IOException error)
                {
                    // Only IOException is caught, and it is written to the console so that closing
                    // still goes ahead.
                    Console.WriteLine(error.Message);
                }
            }

        }

        #endregion

    }
}
