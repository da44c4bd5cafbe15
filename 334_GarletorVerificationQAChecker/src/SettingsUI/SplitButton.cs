using System;
using System.Windows.Forms;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    /// <summary>
    /// A button that opens its context menu below itself when it is clicked, as the rule and trademark lists' action
    /// button does.
    /// </summary>
    public class SplitButton : Button
    {
        /// <summary>
        /// A click anywhere on the button opens the menu (not only on its arrow).
        /// </summary>
        public bool AlwaysDropDown { get; set; }

        /// <summary>
        /// Set by the controls' designers; the button is drawn as a standard button either way.
        /// </summary>
        public bool AlwaysHoverChange { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ContextMenuStrip != null && (AlwaysDropDown || PointToClient(Cursor.Position).X > Width - SystemInformation.VerticalScrollBarWidth))
            {
                ContextMenuStrip.Show(this, 0, Height);
            }
        }
    }
}
