using System.Windows.Forms;

namespace Garletor.DesktopLicensing
{
    public static class ClipboardAccess
    {
        /// <summary>
        /// The clipboard's text, or an empty string when it holds none.
        /// </summary>
        public static string GetClipboardText()
        {
            return Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
        }

        public static void SetClipboardText(string text)
        {
            Clipboard.SetText(text);
        }
    }
}
