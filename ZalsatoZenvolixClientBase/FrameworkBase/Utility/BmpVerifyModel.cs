/*
 * Produces a four-character verification code and an 80 by 30 pixel image of it, drawn on white
 * with six faint random lines behind the characters. One shared Random supplies every choice: the
 * characters, the line colours and ends, the glyph colours and the vertical offsets. Each use of
 * it is wrapped in a lock on it, because Random is not thread-safe. The returned entity carries
 * both the answer string and the Bitmap; the caller owns the Bitmap and must dispose it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zalsato.FrameworkBase.Utility
{
    /// <summary>
    /// 图形验证码：答案与图片
    /// </summary>
    public class BmpVerifyEntity
    {
        /// <summary>
        /// 答案
        /// </summary>
        public string VerifyNum { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public Image VerifyPic { get; set; }
    }

    /// <summary>
    /// 生成图形验证码
    /// </summary>
    public static class BmpVerifyModel
    {
        /// <summary>
        /// The 31 allowed characters are the digits 2 to 9 and the lowercase letters except i, l
        /// and o, so an answer is always lowercase.
        /// </summary>
        private const string Chars = "23456789abcdefghjkmnpqrstuvwxyz";
        private static readonly Random Random = new Random();

        /// <summary>
        /// 生成四位验证码及其图片（有干扰线）
        /// </summary>
        public static BmpVerifyEntity Create()
        {
            char[] code = new char[4];
            lock (Random)
            {
                for (int i = 0; i < code.Length; i++)
                {
                    // Random.Next(31) yields 0 to 30, so any of the 31 characters can be picked,
                    // and repeats are allowed.
                    code[i] = Chars[Random.Next(Chars.Length)];
                }
            }
            string verifyNum = new string(code);
            Bitmap bitmap = new Bitmap(80, 30);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                lock (Random)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // Next's upper bound is exclusive, so line colour channels range from 150
                        // to 219, lighter than the glyph colours of 20 to 119 below.
                        using (Pen pen = new Pen(Color.FromArgb(Random.Next(150, 220), Random.Next(150, 220), Random.Next(150, 220))))
                        {
                            g.DrawLine(pen, Random.Next(80), Random.Next(30), Random.Next(80), Random.Next(30));
                        }
                    }
                    for (int i = 0; i < code.Length; i++)
                    {
                        using (Brush brush = new SolidBrush(Color.FromArgb(Random.Next(20, 120), Random.Next(20, 120), Random.Next(20, 120))))
                        {
                            // Characters sit 18 pixels apart starting at x 4 (4, 22, 40, 58) and
                            // each drops 0 to 5 pixels.
                            g.DrawString(code[i].ToString(), font, brush, 4 + i * 18, Random.Next(0, 6));
                        }
                    }
                }
            }
            return new BmpVerifyEntity { VerifyNum = verifyNum, VerifyPic = bitmap };
        }
    }
}
