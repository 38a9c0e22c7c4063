/*
 * Sequential layout struct that carries an X/Y pair of ints, with a constructor that sets both.
 */
using System.Runtime.InteropServices; //调用API用到的空间


namespace Zalsato.Zenvolix.Client.Window.DrawFolder
{
    // 用来接收GetCursorPos()的坐标值（鼠标当前位置），屏幕左上角为(0,0) 
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;

        public POINT(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
