/*
 * Helpers for the UI and service tests: find a named control, make a fresh temp folder, write a
 * PDF with a set page count, and run an action while a timer answers message boxes. Servidor fills
 * its own folder with postings and PDFs, launches ServicoVipp.exe under mono on a free loopback
 * port, and collects its console output. Once the process reports it is listening, Servidor points
 * both the default web proxy and http_proxy at it. Dispose kills the process and clears both
 * process-wide proxy settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Diagnostics;
using Xunit;

namespace MelmeRix.VippDesktop.Tests
{
    internal static class Ajuda
    {
        public static T Controle<T>(Control raiz, string nome) where T : Control
        {
            // Find with true also searches nested containers; Single fails when the name matches
            // no control or more than one, and the cast throws on a different control type.
            return (T)raiz.Controls.Find(nome, true).Single();
        }

        public static string PastaTemporaria()
        {
            // The "N" format gives 32 hex digits with no hyphens, so every call makes a new
            // folder; nothing here deletes it.
            string pasta = Path.Combine(Path.GetTempPath(), "vipp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        public static void EscreverPdf(string caminho, int paginas)
        {
            Document documento = new Document();
            PdfWriter.GetInstance(documento, new FileStream(caminho, FileMode.Create));
            documento.Open();
            for (int i = 1; i <= paginas; i++)
            {
                // Each pass puts one paragraph on its own page, so paginas 2 yields a two-page
                // file.
                documento.NewPage();
                documento.Add(new Paragraph("Pagina " + i));
            }
            documento.Close();
        }

        /// <summary>
        /// Runs the action and, as a user would, presses the first button of each message box it
        /// opens; returns the texts of those boxes.
        /// </summary>
        public static List<string> ResponderMensagens(Action acao)
        {
            List<string> textos = new List<string>();
            // A Forms timer ticks through the UI message loop, which a modal message box keeps
            // pumping, so Tick runs while acao is blocked in the box.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot because clicking closes the box and changes OpenForms
                // mid-loop.
                foreach (Form caixa in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    textos.Add(caixa.Text);
                    caixa.Controls.OfType<Button>().First().PerformClick();
                }
            };
            timer.Start();
            try
            {
                acao();
            }
            finally
            {
                // Stopping in finally keeps the timer from clicking boxes opened later, even when
                // acao throws.
                timer.Stop();
                timer.Dispose();
            }
            return textos;
        }
    }

    /// <summary>
    /// The service stand-in, started as its own process on a free port with a folder of postings
    /// this test writes; the program's calls reach it through the default proxy (HttpWebRequest)
    /// and http_proxy (RestSharp's HttpClient). Its console lines tell each change it made.
    /// </summary>
    internal sealed class Servidor : IDisposable
    {
        private readonly Process processo;
        /// <summary>
        /// Filled by the output event on another thread and read by Esperar and Linhas, so every
        /// access holds its lock.
        /// </summary>
        private readonly List<string> linhas = new List<string>();
        public string Pasta { get; } = Ajuda.PastaTemporaria();

        public Servidor(string postagens, params (string Etiqueta, int Paginas)[] pdfs)
        {
            File.WriteAllText(Path.Combine(Pasta, "postagens.txt"), postagens);
            foreach (var pdf in pdfs)
            {
                Ajuda.EscreverPdf(Path.Combine(Pasta, pdf.Etiqueta + ".pdf"), pdf.Paginas);
            }

            // Port 0 lets the system pick a free port; the listener stops at once so the child
            // process can bind it.
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();

            string servidor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServicoVipp.exe");
            processo = Process.Start(new ProcessStartInfo("mono", "\"" + servidor + "\" " + porta + " \"" + Pasta + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Attached before BeginOutputReadLine so no early line is lost; the null Data at end
            // of output is stored too, which is why Esperar skips nulls.
            processo.OutputDataReceived += (s, e) => { lock (linhas) { linhas.Add(e.Data); } };
            processo.BeginOutputReadLine();
            Esperar("Servico ouvindo na porta " + porta);

            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + porta);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + porta);
        }

        /// <summary>
        /// Waits up to ten seconds for the stand-in to print a line starting with the text.
        /// </summary>
        public string Esperar(string inicio)
        {
            // 100 tries of 100 ms give about ten seconds; the search restarts from the first line,
            // so waiting twice for one prefix returns the same earliest line.
            for (int i = 0; i < 100; i++)
            {
                lock (linhas)
                {
                    string linha = linhas.FirstOrDefault(l => l != null && l.StartsWith(inicio));
                    if (linha != null)
                    {
                        return linha;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            throw new TimeoutException("O servico nao escreveu: " + inicio);
        }

        public List<string> Linhas
        {
            get { lock (linhas) { return linhas.ToList(); } }
        }

        public void Dispose()
        {
            processo.Kill();
            processo.WaitForExit();
            // Cleared after the process ends so later calls do not go to a closed port.
            WebRequest.DefaultWebProxy = null;
            Environment.SetEnvironmentVariable("http_proxy", null);
        }
    }
}
