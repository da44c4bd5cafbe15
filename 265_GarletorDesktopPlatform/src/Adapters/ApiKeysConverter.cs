/*
 * Converts an external API key value into a WinForms Keys value, keeping the key code and only the
 * Control, Alt and Shift bits.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Adapters
{
    internal class ApiKeysConverter
    {
        public Keys ConvertToWinFormsKeys(MideLix.API.UI.Keys keyInfo)
        {
            // In WinForms layout Control+A is 0x20041: the mask leaves 0x41, and the Control check
            // below restores 0x20000.
            var keys = (Keys)(65535 & (int)keyInfo); // extract keys without modifiers
            var modifiers = (Keys)(int)keyInfo;

            if ((modifiers & Keys.Control) == Keys.Control)
            {
                keys |= Keys.Control;
            }

            if ((modifiers & Keys.Alt) == Keys.Alt)
            {
                keys |= Keys.Alt;
            }

            if ((modifiers & Keys.Shift) == Keys.Shift)
            {
                keys |= Keys.Shift;
            }

            return keys;
        }
    }
}
