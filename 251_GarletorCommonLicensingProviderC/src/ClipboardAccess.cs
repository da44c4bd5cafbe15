using System.Windows;

namespace Garletor.Common.Licensing.Provider.Core
{
    public static class ClipboardAccess
    {
        /// <summary>
        /// The clipboard's text, or an empty string when it holds none.
        /// </summary>
        public static string GetClipboardText()
        {
            return Clipboard.ContainsText() ? Clipboard.GetText().Trim() : string.Empty;
        }
    }
}
