/*
 * Renders text as a QR code with medium error correction, centred on a white bitmap of the
 * requested size.
 */
using System;
using System.Drawing;
using QRCoder;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 二维码
    /// </summary>
    public class QEncode
    {
        /// <summary>
        /// 文字的二维码图片：大小为 size，码居中，每个模块取整数个像素
        /// </summary>
        public static Image MMQREncode(string text, Size size)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
            using (QRCode code = new QRCode(data))
            using (Bitmap image = code.GetGraphic(Math.Max(1, Math.Min(size.Width, size.Height) / data.ModuleMatrix.Count)))
            {
                Bitmap result = new Bitmap(size.Width, size.Height);
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    graphics.Clear(Color.White);
                    // Centres the code, which the example draws at (5, 0). When the code is larger
                    // than the requested size, the offset is negative and the edges fall outside
                    // the bitmap.
                    graphics.DrawImageUnscaled(image, (size.Width - image.Width) / 2, (size.Height - image.Height) / 2);
                }
                // The result is created outside the using blocks, so it outlives them and the
                // caller owns it.
                return result;
            }
        }
    }
}
