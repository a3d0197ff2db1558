// Stand-in for the OnBarcode barcode reader: reads every barcode in an image file with ZXing.Net.
using System.Drawing;
using System.Linq;
using ZXing;
using ZXing.Common;

namespace OnBarcode.Barcode.BarcodeScanner
{
    public enum BarcodeType
    {
        Default
    }

    public static class BarcodeScanner
    {
        /// <summary>
        /// Returns the text of each barcode found in the image, an empty array when there is none.
        /// </summary>
        public static string[] Scan(string arquivo, BarcodeType tipo)
        {
            using (Bitmap imagem = (Bitmap)Image.FromFile(arquivo))
            {
                BarcodeReader leitor = new BarcodeReader { Options = new DecodingOptions { TryHarder = true } };
                Result[] resultados = leitor.DecodeMultiple(imagem);
                return resultados == null ? new string[0] : resultados.Select(r => r.Text).ToArray();
            }
        }
    }
}
