using System.Drawing;

namespace Zalsato.Zenvolix.Client.MobileMarketNewUI.Properties
{
    /// <summary>
    /// The main program's images. The art is not part of the source: each entry is a blank
    /// placeholder of the size that its name gives.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Png_BtnConn_IMEIFailure_16_17 (16 x 17).
        /// </summary>
        public static Bitmap Png_BtnConn_IMEIFailure_16_17
        {
            get { return new Bitmap(16, 17); }
        }

        /// <summary>
        /// Png_BtnConn_IMEISuccess_16_17 (16 x 17).
        /// </summary>
        public static Bitmap Png_BtnConn_IMEISuccess_16_17
        {
            get { return new Bitmap(16, 17); }
        }
    }
}
