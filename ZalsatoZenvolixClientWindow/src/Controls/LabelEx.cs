/*
 * A transparent-background label whose Vis property switches between a visible look (hand cursor,
 * ForeColour text) and a hidden look where the text takes the parent's background colour so it
 * blends in.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zalsato.Zenvolix.Client.Window.Controls
{
    public sealed class LabelEx:Label
    {
        public LabelEx()
        {
            BackColor = Color.Transparent;
        }

        private bool _vis;
        public bool Vis
        {
            get { return _vis; }
            set
            {
                _vis = value;
                if (value)
                {
                    Cursor = Cursors.Hand;
                    ForeColor = ForeColour;
                }
                else
                {
                    Cursor = Cursors.Default;
                    // With no parent yet, the text colour stays unchanged, so the label is not
                    // hidden.
                    if (Parent != null)
                    {
                        ForeColor = Parent.BackColor;
                    }
                }
            }
        }

        private Color _foreColour= Color.FromArgb(57, 165, 19);
        /// <summary>
        /// Setting this only stores the colour; it reaches ForeColor the next time Vis is set to
        /// true.
        /// </summary>
        public Color ForeColour
        {
            get { return _foreColour; }
            set { _foreColour = value; }
        }
    }
}
