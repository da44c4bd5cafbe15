/*
 * Puts text on the WPF system clipboard behind the IClipboard interface.
 */
using Garletor.AppStoreIntegration.Helpers.Interface;

namespace Garletor.AppStoreIntegration.Helpers
{
    public class Clipboard : IClipboard
    {
        public void SetText(string text)
        {
            System.Windows.Clipboard.SetText(text);
        }
    }
}
