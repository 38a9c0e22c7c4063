/*
 * Static helpers build and show a topmost MMTooltipForm carrying the given text. One overload
 * places it at a fixed screen point; the others place it beside a control using FixPoisition and
 * the chosen direction. Those control-based overloads attach a countdown that disposes the form
 * when it ends, and create a MagneticMagnager linking the tooltip to the parent form.
 */
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.FormBase;
using Zalsato.Zenvolix.Client.Window.FormMethod;
using Zalsato.FrameworkBase;
using Point = System.Drawing.Point;

namespace Zalsato.Zenvolix.Client.Window.MMForms
{
    public static class MMTooltip
    {
        /// <summary>
        /// This overload sets no countdown and no move model, so the form stays open until
        /// something else closes it.
        /// </summary>
        public static void Show(string text, Point location)
        {
            var tooltip = new MMTooltipForm()
            {
                Tips = text,
                Location = location,
                TopMost = true
            };
            tooltip.Show();
        }

        public static void Show(Form parent,string text, Control control, MMToolTipDirction b)
        {
            var tooltip = new MMTooltipForm()
            {
                Tips = text,
                Dirction = b,
                TopMost = true
            };
            // This runs after the object initializer, so Tips and Dirction are already set when
            // FixPoisition computes the position.
            tooltip.Location = tooltip.FixPoisition(control);

            tooltip.CountDownModel = new CountDownModel(3);
            tooltip.CountDownModel.TickEnded += (sender, args) =>
            {
                // The tooltip disposes itself when the countdown ends; callers get no reference to
                // close it earlier.
                tooltip.Dispose();
            };
            tooltip.MoveModel = new MagneticMagnager(parent, tooltip);
            tooltip.Show();
        }

        public static void Show(Form parent, string text, Control control, MMToolTipDirction b, Point offSet)
        {
            MMTooltipForm tooltip = new MMTooltipForm()
            {
                Tips = text,
                Dirction = b,
                TopMost = true
            };
            tooltip.Location = tooltip.FixPoisition(control);
            // The offset is added to the computed position, for example (100,200) with offset
            // (5,-10) gives (105,190).
            tooltip.Location = new Point(tooltip.Location.X + offSet.X, tooltip.Location.Y + offSet.Y);

            tooltip.CountDownModel = new CountDownModel(3);
            tooltip.CountDownModel.TickEnded += (sender, args) =>
            {
                tooltip.Dispose();
            };
            tooltip.MoveModel = new MagneticMagnager(parent, tooltip);
            tooltip.Show();
        }

        public static void Show(Form parent, string text, Control control, MMToolTipDirction b, int sencod)
        {
            var tooltip = new MMTooltipForm()
            {
                Tips = text,
                Dirction = b,
                TopMost = true
            };
            tooltip.Location = tooltip.FixPoisition(control);

            // A value of zero or below falls back to 3, for example sencod = 0 gives
            // CountDownModel(3).
            tooltip.CountDownModel = new CountDownModel(sencod > 0 ? sencod : 3);
            tooltip.CountDownModel.TickEnded += (sender, args) =>
            {
                tooltip.Dispose();
            };
            new MagneticMagnager(parent, tooltip);
            tooltip.Show();
        }
    }
}
