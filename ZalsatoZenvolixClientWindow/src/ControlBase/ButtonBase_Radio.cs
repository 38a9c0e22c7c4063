/*
 * Variant whose empty BtnMutex override means selecting it never deselects same-type siblings.
 */
using System.ComponentModel;

namespace Zalsato.Zenvolix.Client.Window.ControlBase
{
    [DefaultEvent("Click")]
    public class ButtonBase_Radio : ButtonBase
    {
        public ButtonBase_Radio()
        {
        }

        public override void BtnMutex()
        {
        }
    }
}
