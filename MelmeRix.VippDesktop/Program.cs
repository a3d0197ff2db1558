/*
 * Starts the tool: Main sets up Windows Forms rendering and runs whatever form AbrirTela returns.
 * AbrirTela first loads the AR service user and password into Globals, then chooses the form by
 * the first argument, ignoring case, and hands the second argument to the PI and NFe screens as
 * their work file.
 */
using System;
using System.Windows.Forms;
using MelmeRix.VippDesktop.Entities;
using MelmeRix.VippDesktop.MelmeRix.VippDesktop.Telas;

namespace MelmeRix.VippDesktop
{
    /// <summary>
    /// Opens one screen by the first argument: none or AR, PI &lt;work file&gt;, NFE &lt;work file&gt;
    /// or PDF.
    /// </summary>
    public static class Program
    {
        public const string UrlPI = "https://faleconosco.correios.com.br/faleconosco/app/cadastro/reclamacao/index.php?codigo=";
        public const string UrlNFe = "http://www.nfe.fazenda.gov.br/portal/consultaRecaptcha.aspx?tipoConsulta=resumo&tipoConteudo=7PhJ+gAVw2g=";

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(AbrirTela(args));
        }

        public static Form AbrirTela(string[] args)
        {
            Configuracao oConfiguracao = new Configuracao();
            Globals.Usr = oConfiguracao.Get("Usuario", string.Empty);
            Globals.Pwd = oConfiguracao.Get("Senha", string.Empty);

            // No argument means AR, and an unknown one falls to the default too: "pdf" opens
            // GerenciamentoImpressaoPdf, "xyz" opens TelaAR, and a missing second argument gives
            // an empty work file path.
            string tela = args.Length > 0 ? args[0].ToUpper() : "AR";
            string arquivoTrabalho = args.Length > 1 ? args[1] : string.Empty;
            switch (tela)
            {
                case "PI":
                    PropriedadesGlobais.UrlSiteInteracao = UrlPI;
                    return new TelaPI(arquivoTrabalho);
                case "NFE":
                    PropriedadesGlobais.UrlSiteInteracao = UrlNFe;
                    return new TelaNFE(arquivoTrabalho);
                case "PDF":
                    return new GerenciamentoImpressaoPdf();
                default:
                    return new TelaAR();
            }
        }
    }
}
