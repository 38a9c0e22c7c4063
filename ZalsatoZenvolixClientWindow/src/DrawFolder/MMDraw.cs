/*
 * Paints window borders with GDI+ onto a caller-supplied Graphics, and offers a few
 * image-placement helpers. There are two border families. The pen-based DrawBorder and DrawBorder2
 * stroke lines first, then overlay four corner tiles cut from a 2x2 grid image. The bitmap-based
 * DrawBorder overloads slice a frame image: DrawCorner copies its corner blocks at 1:1 scale, then
 * DrawLine stretches thin edge strips between them. A CornerStyle value picks which corners and
 * edges are painted, and the startPoint overloads shift every destination rectangle while leaving
 * the source rectangles unchanged.
 */
using System.Drawing;
using Zalsato.Zenvolix.Client.Window.Properties;

namespace Zalsato.Zenvolix.Client.Window.DrawFolder
{
    public class MMDraw
    {
        /// <summary>
        /// Lighter of the two grays; DrawBorder(Graphics, Size) passes it to the pen-based overload
        /// for the rectangle body.
        /// </summary>
        public readonly Pen BorderPen = new Pen(Color.FromArgb(239, 239, 239));
        /// <summary>
        /// Always used for row 0 in the first pen-based DrawBorder, whatever pen is passed, so that
        /// overload's top edge is a darker gray than the other three sides.
        /// </summary>
        public readonly Pen BorderPen2 = new Pen(Color.FromArgb(207, 207, 207));
        /// <summary>
        /// Shared instance set once by the static constructor; the setter is public, so callers may
        /// replace it, and objects made with the public constructor are separate from it.
        /// </summary>
        public static MMDraw Instance { get; set; }
        /// <summary>
        /// DrawBorder and DrawBorder2 read their corner image (this one by default) as a 2x2 grid of
        /// cornerWidth squares, one per window corner, so it must be at least 2*cornerWidth on each side.
        /// </summary>
        public Bitmap Corner = Resources.Png_Corner;
        public MMDraw()
        {

        }

        /// <summary>
        /// Runs before the type is first used, so Instance already holds an object on the first
        /// read unless a caller has overwritten it.
        /// </summary>
        static MMDraw()
        {
            Instance = new MMDraw();
        }
        /// <summary>
        /// Strokes the outline with the given pen, draws the top row with BorderPen2, then paints
        /// the four corner tiles on top so they hide the line ends. With cornerWidth 2 and size
        /// 100x50, the tiles land at (0,0), (98,0), (0,48) and (98,48). They are taken from source
        /// squares at (0,0), (2,0), (0,2) and (2,2) of the corner image.
        /// </summary>
        public void DrawBorder(Graphics g, Pen pen, Bitmap corner, int cornerWidth, Size size)
        {
            // A rectangle from y=1 with height size.Height-2 covers rows 1 through size.Height-1
            // and columns 0 through size.Width-1, leaving row 0 for the separate top line.
            g.DrawRectangle(pen, 0, 1, size.Width - 1, size.Height - 2);
            g.DrawLine(BorderPen2, 0, 0, size.Width - 1, 0);
            //左上角
            g.DrawImage(corner, new Rectangle(0, 0, cornerWidth, cornerWidth), 0, 0, cornerWidth, cornerWidth, GraphicsUnit.Pixel);
            //右上角
            g.DrawImage(corner, new Rectangle(size.Width - cornerWidth, 0, cornerWidth, cornerWidth), cornerWidth, 0, cornerWidth, cornerWidth, GraphicsUnit.Pixel);
            //左下角
            g.DrawImage(corner, new Rectangle(0, size.Height - cornerWidth, cornerWidth, cornerWidth), 0, cornerWidth, cornerWidth, cornerWidth, GraphicsUnit.Pixel);
            //右下角
            g.DrawImage(corner, new Rectangle(size.Width - cornerWidth, size.Height - cornerWidth, cornerWidth, cornerWidth), cornerWidth, cornerWidth, cornerWidth, cornerWidth, GraphicsUnit.Pixel);
        }
        /// <summary>
        /// Draws each side as one line that starts cornerWidth pixels in from one end, then paints
        /// corner tiles over the ends using the same 2x2 grid layout as DrawBorder. Unlike that
        /// overload, all four lines use the pen argument. With cornerWidth 2 and width 100, the top
        /// line runs from x=2 to 99 at y=0 and the bottom line from x=2 to 97.
        /// </summary>
        public void DrawBorder2(Graphics g, Pen pen, Bitmap corner, int cornerWidth, Size size)
        {
            g.DrawLine(pen, cornerWidth, 0, size.Width - 1, 0);
            g.DrawLine(pen, size.Width - 1, cornerWidth, size.Width - 1, size.Height - 1);
            g.DrawLine(pen, cornerWidth, size.Height - 1, size.Width - cornerWidth - 1  , size.Height - 1);
            g.DrawLine(pen, 0, cornerWidth, 0, size.Height - 1);

            //左上角
            g.DrawImage(corner, new Rectangle(0, 0, cornerWidth, cornerWidth), 0, 0, cornerWidth, cornerWidth, GraphicsUnit.Pixel);
            //右上角
            g.DrawImage(corner, new Rectangle(size.Width - cornerWidth, 0, cornerWidth, cornerWidth), cornerWidth, 0, cornerWidth, cornerWidth, GraphicsUnit.Pixel);
            //左下角
            g.DrawImage(corner, new Rectangle(0, size.Height - cornerWidth, cornerWidth, cornerWidth), 0, cornerWidth, cornerWidth, cornerWidth, GraphicsUnit.Pixel);
            //右下角
            g.DrawImage(corner, new Rectangle(size.Width - cornerWidth, size.Height - cornerWidth, cornerWidth, cornerWidth), cornerWidth, cornerWidth, cornerWidth, cornerWidth, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Frame-image border: corners first, then edges with a 1-pixel-tall top strip. The border
        /// bitmap's own corners and edges are the source, so it must be wider than 2*borderWidth
        /// for the middle strips to have positive width.
        /// </summary>
        public void DrawBorder(Graphics g,Bitmap border,int borderWidth,Size formSize)
        {
            DrawCorner(g, border, borderWidth, formSize, CornerStyle.All);
            DrawLine(g, border, borderWidth, formSize, 1, CornerStyle.All);
        }
        /// <summary>
        /// topShadow sets both how many rows of the image's top edge are copied and how tall the
        /// top strip is drawn across the form. Passing 1 matches the shorter overload.
        /// </summary>
        public void DrawBorder(Graphics g,Bitmap border,int borderWidth,Size formSize,int topShadow)
        {
            DrawCorner(g, border, borderWidth, formSize,CornerStyle.All);
            DrawLine(g, border, borderWidth, formSize, topShadow, CornerStyle.All);
        }
        /// <summary>
        /// Same as the topShadow overload, but every piece is placed relative to startPoint instead
        /// of (0,0), so a border can be drawn inside a larger surface.
        /// </summary>
        public void DrawBorder(Graphics g, Bitmap border, int borderWidth, Size formSize, int topShadow,Point startPoint)
        {
            DrawCorner(g, border, borderWidth, formSize, CornerStyle.All,startPoint);
            DrawLine(g, border, borderWidth, formSize, topShadow, CornerStyle.All,startPoint);
        }
        /// <summary>
        /// cornerStyle limits which corners and edges are painted; both DrawCorner and DrawLine
        /// receive the same style, so corners and edges stay consistent.
        /// </summary>
        public void DrawBorder(Graphics g, Bitmap border, int borderWidth, Size formSize, int topShadow, CornerStyle cornerStyle)
        {
            DrawCorner(g, border, borderWidth, formSize, cornerStyle);
            DrawLine(g, border, borderWidth, formSize, topShadow, cornerStyle);
        }
        /// <summary>
        /// Combines a partial cornerStyle with a startPoint offset; this overload dispatches to the
        /// offset versions of DrawCorner and DrawLine.
        /// </summary>
        public void DrawBorder(Graphics g, Bitmap border, int borderWidth, Size formSize, int topShadow, CornerStyle cornerStyle,Point startPoint)
        {
            DrawCorner(g, border, borderWidth, formSize, cornerStyle,startPoint);
            DrawLine(g, border, borderWidth, formSize, topShadow, cornerStyle, startPoint);
        }

        /// <summary>
        /// Stretches edge slices of the border image between the corner blocks. Example with a
        /// 20x20 image, borderWidth 5, form 200x100 and topShadow 1: the top strip goes to
        /// (5,0,190,1) from source (5,0,10,1), and the left strip to (0,5,1,90) from (0,5,1,10).
        /// The right strip goes to (199,5,1,90) from (19,5,1,10), and the bottom to (5,99,190,1)
        /// from (5,19,10,1).
        /// </summary>
        void DrawLine(Graphics g,Bitmap border,int borderWidth,Size formSize,int topShadow,CornerStyle cornerStyle)
        {
            // There is no default branch, so a CornerStyle value not listed here draws no edges.
            switch (cornerStyle)
            {
                case CornerStyle.All:
                    //上
                    g.DrawImage(border,new Rectangle(borderWidth,0,formSize.Width-borderWidth*2,topShadow),borderWidth,0,border.Width-borderWidth*2,topShadow,GraphicsUnit.Pixel);
                    //左
                    g.DrawImage(border, new Rectangle(0,borderWidth, 1, formSize.Height - borderWidth*2), 0, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //右
                    g.DrawImage(border, new Rectangle(formSize.Width - 1, borderWidth, 1, formSize.Height - borderWidth*2), border.Width-1, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //下
                    g.DrawImage(border, new Rectangle(borderWidth,formSize.Height - 1, formSize.Width - borderWidth*2, 1),borderWidth, border.Height - 1, border.Width - borderWidth*2, 1, GraphicsUnit.Pixel);
                    break;
                // Each partial style draws only the edges next to its named corner; here that is
                // the top and left edges, and the right and bottom stay unpainted.
                case CornerStyle.LeftTop:
                    //上
                    g.DrawImage(border, new Rectangle(borderWidth, 0, formSize.Width - borderWidth * 2, topShadow), borderWidth, 0, border.Width - borderWidth * 2, topShadow, GraphicsUnit.Pixel);
                    //左
                    g.DrawImage(border, new Rectangle(0, borderWidth, 1, formSize.Height - borderWidth * 2), 0, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    break;
                // Left and bottom edges only; the top strip and topShadow are not used for this
                // style.
                case CornerStyle.LeftBom:
                    //左
                    g.DrawImage(border, new Rectangle(0, borderWidth, 1, formSize.Height - borderWidth * 2), 0, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //下
                    g.DrawImage(border, new Rectangle(borderWidth, formSize.Height - 1, formSize.Width - borderWidth*2, 1), borderWidth, border.Height - 1, border.Width - borderWidth*2, 1, GraphicsUnit.Pixel);
                    break;
                // Top and right edges only, pairing with the top-right block that DrawCorner draws
                // for this style.
                case CornerStyle.RightTop:
                    //上
                    g.DrawImage(border, new Rectangle(borderWidth, 0, formSize.Width - borderWidth * 2, topShadow), borderWidth, 0, border.Width - borderWidth * 2, topShadow, GraphicsUnit.Pixel);
                    //右
                    g.DrawImage(border, new Rectangle(formSize.Width - 1, borderWidth, 1, formSize.Height - borderWidth*2),border.Width-1, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    break;
                // Right and bottom edges only; topShadow is not used.
                case CornerStyle.RightBom:
                    //右
                    g.DrawImage(border, new Rectangle(formSize.Width - 1, borderWidth, 1, formSize.Height - borderWidth * 2), border.Width - 1, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //下
                    g.DrawImage(border, new Rectangle(borderWidth, formSize.Height - 1, formSize.Width - borderWidth * 2, 1), borderWidth, border.Height - 1, border.Width - borderWidth * 2, 1, GraphicsUnit.Pixel);
                    break;
                // Here the side strips start at y=0 and run formSize.Height-borderWidth rows,
                // covering the area where top corners would be, since DrawCorner draws only the
                // bottom corners for this style. The top edge itself is not drawn.
                case CornerStyle.BomLeftRight:
                    //左
                    g.DrawImage(border, new Rectangle(0, 0, 1, formSize.Height - borderWidth), 0, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //右
                    g.DrawImage(border, new Rectangle(formSize.Width - 1, 0, 1, formSize.Height - borderWidth), border.Width - 1, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //下
                    g.DrawImage(border, new Rectangle(borderWidth, formSize.Height - 1, formSize.Width - borderWidth * 2, 1), borderWidth, border.Height - 1, border.Width - borderWidth * 2, 1, GraphicsUnit.Pixel);
                    break;

            }
        }
        /// <summary>
        /// Same layout as the overload above, with startPoint added to every destination X and Y.
        /// Source rectangles are unchanged, so the slices are identical and only their placement
        /// moves. With startPoint (10,5) in the 200x100 example, the top strip lands at
        /// (15,5,190,1).
        /// </summary>
        void DrawLine(Graphics g, Bitmap border, int borderWidth, Size formSize, int topShadow, CornerStyle cornerStyle,Point startPoint)
        {
            switch (cornerStyle)
            {
                case CornerStyle.All:
                    //上
                    g.DrawImage(border, new Rectangle(borderWidth+startPoint.X, startPoint.Y, formSize.Width - borderWidth * 2, topShadow), borderWidth, 0, border.Width - borderWidth * 2, topShadow, GraphicsUnit.Pixel);
                    //左
                    g.DrawImage(border, new Rectangle(startPoint.X, borderWidth+startPoint.Y, 1, formSize.Height - borderWidth * 2), 0, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //右
                    g.DrawImage(border, new Rectangle(formSize.Width - 1 + startPoint.X, borderWidth+startPoint.Y, 1, formSize.Height - borderWidth * 2), border.Width - 1, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //下
                    g.DrawImage(border, new Rectangle(borderWidth+startPoint.X, formSize.Height - 1+startPoint.Y, formSize.Width - borderWidth * 2, 1), borderWidth, border.Height - 1, border.Width - borderWidth * 2, 1, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.LeftTop:
                    //上
                    g.DrawImage(border, new Rectangle(borderWidth+startPoint.X, startPoint.Y, formSize.Width - borderWidth * 2, topShadow), borderWidth, 0, border.Width - borderWidth * 2, topShadow, GraphicsUnit.Pixel);
                    //左
                    g.DrawImage(border, new Rectangle(startPoint.X, borderWidth + startPoint.Y, 1, formSize.Height - borderWidth * 2), 0, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.LeftBom:
                    //左
                    g.DrawImage(border, new Rectangle(startPoint.X, borderWidth + startPoint.Y, 1, formSize.Height - borderWidth * 2), 0, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //下
                    g.DrawImage(border, new Rectangle(borderWidth + startPoint.X, formSize.Height - 1+startPoint.Y, formSize.Width - borderWidth * 2, 1), borderWidth, border.Height - 1, border.Width - borderWidth * 2, 1, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.RightTop:
                    //上
                    g.DrawImage(border, new Rectangle(borderWidth + startPoint.X, startPoint.Y, formSize.Width - borderWidth * 2, topShadow), borderWidth, 0, border.Width - borderWidth * 2, topShadow, GraphicsUnit.Pixel);

                    //右
                    g.DrawImage(border, new Rectangle(formSize.Width - 1 + startPoint.X, borderWidth + startPoint.Y, 1, formSize.Height - borderWidth * 2), border.Width - 1, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.RightBom:
                    //右
                    g.DrawImage(border, new Rectangle(formSize.Width - 1 + startPoint.X, borderWidth + startPoint.Y, 1, formSize.Height - borderWidth * 2), border.Width - 1, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //下
                    g.DrawImage(border, new Rectangle(borderWidth + startPoint.X, formSize.Height - 1 + startPoint.Y, formSize.Width - borderWidth * 2, 1), borderWidth, border.Height - 1, border.Width - borderWidth * 2, 1, GraphicsUnit.Pixel);
                    break;
                // The side strips begin at startPoint.Y rather than borderWidth below it, matching
                // the unshifted BomLeftRight case.
                case CornerStyle.BomLeftRight:
                    //左
                    g.DrawImage(border, new Rectangle(0 + startPoint.X, 0 + startPoint.Y, 1, formSize.Height - borderWidth), 0, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //右
                    g.DrawImage(border, new Rectangle(formSize.Width - 1 + startPoint.X, 0 + startPoint.Y, 1, formSize.Height - borderWidth), border.Width - 1, borderWidth, 1, 10, GraphicsUnit.Pixel);
                    //下
                    g.DrawImage(border, new Rectangle(borderWidth + startPoint.X, formSize.Height - 1 + startPoint.Y, formSize.Width - borderWidth * 2, 1), borderWidth, border.Height - 1, border.Width - borderWidth * 2, 1, GraphicsUnit.Pixel);
                    break;

            }
        }
        /// <summary>
        /// Copies borderWidth-square blocks 1:1 from the matching corners of the border image,
        /// located from border.Width and border.Height. For a 20x20 image, borderWidth 5 and a
        /// 200x100 form, the bottom-right block is taken from (15,15) and drawn at (195,95).
        /// </summary>
        void DrawCorner(Graphics g,Bitmap border,int borderWidth,Size formSize,CornerStyle cornerStyle)
        {
            // There is no default branch, so an unlisted CornerStyle paints no corners.
            switch (cornerStyle)
            {
                case CornerStyle.All:
                    //左上
                    g.DrawImage(border, new Rectangle(0, 0, borderWidth, borderWidth), 0, 0, borderWidth, borderWidth, GraphicsUnit.Pixel);

                    //右上
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth, 0, borderWidth, borderWidth), border.Width - borderWidth, 0, borderWidth, borderWidth, GraphicsUnit.Pixel);

                    //左下
                    g.DrawImage(border, new Rectangle(0, formSize.Height - borderWidth, borderWidth, borderWidth), 0, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);

                    //右下
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth, formSize.Height - borderWidth, borderWidth, borderWidth), border.Width - borderWidth, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.LeftTop:
                    //左上
                    g.DrawImage(border, new Rectangle(0, 0, borderWidth, borderWidth), 0, 0, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.LeftBom:
                    //左下
                    g.DrawImage(border, new Rectangle(0, formSize.Height - borderWidth, borderWidth, borderWidth), 0, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.RightTop:
                    //右上
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth, 0, borderWidth, borderWidth), border.Width - borderWidth, 0, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.RightBom:
                    //右下
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth, formSize.Height - borderWidth, borderWidth, borderWidth), border.Width - borderWidth, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                // Only the two bottom corners are drawn; the tops are left to the full-height side
                // strips from DrawLine.
                case CornerStyle.BomLeftRight:
                    //左下
                    g.DrawImage(border, new Rectangle(0, formSize.Height - borderWidth, borderWidth, borderWidth), 0, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);

                    //右下
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth, formSize.Height - borderWidth, borderWidth, borderWidth), border.Width - borderWidth, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
            }
        }

        /// <summary>
        /// Offset twin of DrawCorner: only destinations move by startPoint, while source blocks are
        /// still read from the image's own corners.
        /// </summary>
        void DrawCorner(Graphics g, Bitmap border, int borderWidth, Size formSize, CornerStyle cornerStyle,Point startPoint)
        {
            switch (cornerStyle)
            {
                case CornerStyle.All:
                    //左上
                    g.DrawImage(border, new Rectangle(startPoint.X, startPoint.Y, borderWidth, borderWidth), 0, 0, borderWidth, borderWidth, GraphicsUnit.Pixel);

                    //右上
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth+startPoint.X, startPoint.Y, borderWidth, borderWidth), border.Width - borderWidth, 0, borderWidth, borderWidth, GraphicsUnit.Pixel);

                    //左下
                    g.DrawImage(border, new Rectangle(startPoint.X, formSize.Height - borderWidth+startPoint.Y, borderWidth, borderWidth), 0, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);

                    //右下
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth + startPoint.X, formSize.Height - borderWidth + startPoint.Y, borderWidth, borderWidth), border.Width - borderWidth, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.LeftTop:
                    //左上
                    g.DrawImage(border, new Rectangle(startPoint.X, startPoint.Y, borderWidth, borderWidth), 0, 0, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.LeftBom:
                    //左下
                    g.DrawImage(border, new Rectangle(startPoint.X, formSize.Height - borderWidth + startPoint.Y, borderWidth, borderWidth), 0, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.RightTop:
                    //右上
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth + startPoint.X, startPoint.Y, borderWidth, borderWidth), border.Width - borderWidth, 0, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.RightBom:
                    //右下
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth + startPoint.X, formSize.Height - borderWidth + startPoint.Y, borderWidth, borderWidth), border.Width - borderWidth, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
                case CornerStyle.BomLeftRight:
                    //左下
                    g.DrawImage(border, new Rectangle(startPoint.X, formSize.Height - borderWidth + startPoint.Y, borderWidth, borderWidth), 0, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);

                    //右下
                    g.DrawImage(border, new Rectangle(formSize.Width - borderWidth + startPoint.X, formSize.Height - borderWidth + startPoint.Y, borderWidth, borderWidth), border.Width - borderWidth, border.Height - borderWidth, borderWidth, borderWidth, GraphicsUnit.Pixel);
                    break;
            }
        }
        /// <summary>
        /// Shortcut to the pen-based DrawBorder with BorderPen, the Corner image and a cornerWidth
        /// of 2, so Corner is read as four 2x2-pixel tiles.
        /// </summary>
        public void DrawBorder(Graphics g, Size size)
        {
            DrawBorder(g,BorderPen,Corner,2,size);
        }
        /// <summary>
        /// Draws the bitmap unscaled with its top-left at sPoint.
        /// </summary>
        public void DrawImage(Graphics g,Bitmap bitmap,Point sPoint)
        {
            g.DrawImage(bitmap, sPoint.X, sPoint.Y, bitmap.Width, bitmap.Height);
        }

        /// <summary>
        /// Stretches only horizontally: the width comes from size.Width, while the height stays the
        /// bitmap's own and size.Height is ignored.
        /// </summary>
        public void DrawImage(Graphics g, Bitmap bitmap, int x, int y, Size size)
        {
            g.DrawImage(bitmap, x, y, size.Width, bitmap.Height);
        }

        /// <summary>
        /// Centres the bitmap unscaled inside the box at sPoint with the given size, using integer
        /// division. For a 40x30 box at (10,10) and a 16x16 bitmap, it draws at (22,17).
        /// </summary>
        public void DrawImage(Graphics g, Bitmap bitmap, Point sPoint, Size size)
        {
            g.DrawImage(bitmap, sPoint.X + (size.Width) / 2 - bitmap.Width / 2, sPoint.Y + (size.Height) / 2 - bitmap.Height / 2
                , bitmap.Width, bitmap.Height);
        }

        /// <summary>
        /// Copies the region of the bitmap at (x, y) of the given size into the destination
        /// rectangle, scaling if the two sizes differ.
        /// </summary>
        public void DrawImage(Graphics g, Bitmap bitmap,Rectangle rectangle,int x,int y, Size size)
        {
            g.DrawImage(bitmap,rectangle, x, y, size.Width, size.Height,GraphicsUnit.Pixel);
        }
    }
}
