using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Util
{
    /// <summary>
    /// Interface for adjusting control fonts automatically between Studio and SDK windows
    /// </summary>
    public interface IAdaptFontService
    {
        /// <summary>
        /// WinForms controls
        /// </summary>
        void AdaptFontSize(Control control, bool handleSettingsChanges = false);

        /// <summary>
        /// WPF Controls
        /// </summary>
        void AdaptFontSize(System.Windows.Controls.Control control, bool handleSettingsChanges = false);
    }
}
