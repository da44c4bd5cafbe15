using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.LanguageSettings
{
    /// <summary>
    /// A simple UI that capture the languages settings.
    /// </summary>
    public partial class LanguagesSettingsView : UserControl
    {
        /// <summary>
        /// Loads the two multi-select language combo boxes, whose data context is set by the
        /// settings page.
        /// </summary>
        public LanguagesSettingsView()
        {
            InitializeComponent();
        }
    }
}
