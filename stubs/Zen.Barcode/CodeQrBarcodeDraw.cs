// Stand-in for the Zen.Barcode QR drawing used by ClasAvanzata (the package is not served): only
// the members the program calls, drawing a real QR code through QRCoder.
using System.Drawing;
using System.IO;
using QRCoder;

namespace Zen.Barcode
{
    public static class BarcodeDrawFactory
    {
        public static CodeQrBarcodeDraw CodeQr { get; } = new CodeQrBarcodeDraw();
    }

    public class CodeQrBarcodeDraw
    {
        /// <summary>A QR code of text, at most maxBarHeight pixels high.</summary>
        public Image Draw(string text, int maxBarHeight)
        {
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
            {
                int pixelsPerModule = System.Math.Max(1, maxBarHeight / data.ModuleMatrix.Count);
                byte[] png = new PngByteQRCode(data).GetGraphic(pixelsPerModule);
                return Image.FromStream(new MemoryStream(png));
            }
        }
    }
}
