/*
 * Keeps one shared object, created by the static constructor, that builds the three window objects
 * once and hands them out through read-only properties.
 */
namespace Zalsato.Zenvolix.Client.Window
{
    public class DigitalContentMsgBoxModel
    {
        public static DigitalContentMsgBoxModel Instance { get; private set; }
        static DigitalContentMsgBoxModel()
        {
            Instance = new DigitalContentMsgBoxModel();
        }

        public MessageVerify DigitalContentVerifyForm { get; private set; }
        public Window.MM_DigitalContentMsgBox MMDigitalContentMsgBox { get; private set; }
        public Window.MM_DredgeMember MM_DredgeMember { get; private set; }


        /// <summary>
        /// Private so Instance stays the only object; the three objects exist before any caller
        /// reads them.
        /// </summary>
        private DigitalContentMsgBoxModel()
        {
            this.DigitalContentVerifyForm = new MessageVerify();
            this.MMDigitalContentMsgBox = new MM_DigitalContentMsgBox();
            this.MM_DredgeMember = new MM_DredgeMember();
        }
    }

}
