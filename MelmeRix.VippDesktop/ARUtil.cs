/*
 * Builds AR records from image files, taking the code from the file name when it passes the
 * validator and otherwise from barcodes read out of the image. The folder overload picks image
 * files by extension and hands each one to the file overload, which may rename the image to the
 * code it read.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using OnBarcode.Barcode.BarcodeScanner;
using System;
using System.Collections.Generic;
using MelmeRix.VippDesktop.Entities.ValueObjects;
using Image = System.Drawing.Image;

namespace MelmeRix.VippDesktop
{
    public class ARUtil
    {
        Validador validador;
        /// <summary>
        /// Caps how many barcode scans are tried per file.
        /// </summary>
        private const int maxLeiturasCodBarras = 2;

        public ARUtil()
        {
            validador = new Validador();
        }

        public AR ReconheceCodigoAR(FileInfo oFile)
        {
            // Replace drops the extension text, so "AB123456789BR.jpg" gives "AB123456789BR".
            string etiqueta = oFile.Name.Trim().Replace(oFile.Extension, "").Trim();
            AR oAR = new AR();
            
            oAR.ArStatus = ArStatus.Pendente;
            oAR.CaminhoImagem = oFile.FullName;
            // NumeroAR keeps the raw file name here, before any BR suffix is added below.
            oAR.NumeroAR = etiqueta;
            
            // Testa tamanho 11 por causa das imagens sem o BR
            if (etiqueta.Trim().Length.Equals(11))
            {
                etiqueta = etiqueta.Trim() + "BR";
            }
            // Testa formatação da etiqueta
            Regex regex = new Regex("^[a-zA-Z]{2}[0-9]{9}[a-zA-Z]{2}$");
            // An Erro status stays only when no barcode is read either.
            if(!regex.IsMatch(etiqueta))
            {
                oAR.ArStatus = ArStatus.Erro;
            }

            //Tenta reconhecer AR salvo pelo leitor no padrão AR.jpg
            if (etiqueta.Length.Equals(13) && validador.ValidaEtiqueta(etiqueta))
            {
                oAR.NumeroAR = etiqueta;
                oAR.ArStatus = ArStatus.Pronto;
            }

            //Acessa código de barras
            else
            {
                int tentativas = 0;
                // Stops as soon as a valid code is read or after maxLeiturasCodBarras tries.
                while (!oAR.ArStatus.Equals(ArStatus.Pronto) && tentativas < maxLeiturasCodBarras)
                {
                    try
                    {
                        // The counter is raised inside try, so a scan that throws still uses up an
                        // attempt, and its exception is dropped.
                        tentativas++;
                        string[] vcBarcodeValues =
                        OnBarcode.Barcode.BarcodeScanner.BarcodeScanner.Scan(oFile.FullName, BarcodeType.Default);
                        if (vcBarcodeValues != null)
                        {
                            foreach (string sBarcodeValue in vcBarcodeValues)
                            {
                                // If no value validates, NumeroAR ends as the last value read,
                                // with status Pendente.
                                oAR.NumeroAR = sBarcodeValue.Trim();
                                // Se Numero com leitura de erro
                                if(!validador.ValidaEtiqueta(sBarcodeValue.Trim()))
                                {
                                    oAR.ArStatus = ArStatus.Pendente;
                                }
                                //Número etiqueta lido do código de barras correto
                                else
                                {
                                    oAR.ArStatus = ArStatus.Pronto;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                if (oAR.ArStatus.Equals(ArStatus.Pronto))
                {
                    // The target name is the read code plus .jpg in the same folder, e.g.
                    // C:\scan\AB123456789BR.jpg.
                    string novaImagem = Path.GetDirectoryName(oFile.FullName) + "\\" + oAR.NumeroAR + ".jpg";
                    try
                    {
                        // Opening the target only probes the path. FileNotFoundException means the
                        // name is free. An ArgumentException or any other failure puts the AR back
                        // to Pendente and keeps the original file. A successful open means a file
                        // already exists there, and it is deleted below.
                        File.OpenRead(novaImagem).Close();
                    }
                    catch (ArgumentException)
                    {
                        oAR.ArStatus = ArStatus.Pendente;
                        novaImagem = oFile.FullName;
                    }
                    catch (FileNotFoundException)
                    { 
                    
                    }
                    catch (Exception)
                    {
                        oAR.ArStatus = ArStatus.Pendente;
                        novaImagem = oFile.FullName;
                    }
                    
                    
                    // When the image already has the target name, nothing is moved.
                    if (oFile.FullName != novaImagem)
                    {
                        if (File.Exists(novaImagem))
                        {
                            File.Delete(novaImagem);
                        }
                        File.Move(oFile.FullName, novaImagem);

                        oAR.CaminhoImagem = novaImagem;
                    }
                }
            }
            return oAR;
        }

        public List<AR> ReconheceCodigoAR(string path)
        {
            var arLista = new List<AR>();
            string Extensoes = ("*.jpg,*.gif,*.png,*.bmp,*.jpe,*.jpeg,*.wmf,*.emf,*.xbm,*.ico,*.eps,*.tif,*.tiff,*.g01,*.g02,*.g03,*.g04,*.g05,*.g06,*.g07,*.g08,*.SGD").ToLower();

            DirectoryInfo diretorio = new DirectoryInfo(path);
            // Extensions are compared lowercased with a leading *, so .SGD and .Jpg files match,
            // and files with no extension never do.
            var arquivos = diretorio.GetFiles("*.*", SearchOption.TopDirectoryOnly)
                                 .Where(s => Extensoes.Split(',').Contains("*" + s.Extension.ToLower()))
                                 .ToArray();
            foreach (var arquivo in arquivos)
            {
                // Each file goes through the FileInfo overload, which can rename it on disk.
                arLista.Add(ReconheceCodigoAR(arquivo));
            }

            return arLista;
        }
    }
}
