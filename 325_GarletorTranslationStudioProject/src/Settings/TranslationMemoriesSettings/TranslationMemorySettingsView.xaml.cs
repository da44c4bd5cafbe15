/*
 * Code-behind for a XAML settings view whose constructor only loads the visual tree defined in
 * markup.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoriesSettings
{
    /// <summary>
    ///     Interaction logic for TranslationMemorySettingsView.xaml
    /// </summary>
    public partial class TranslationMemorySettingsView
    {
        public TranslationMemorySettingsView()
        {
            // Named elements from the markup stay null until this call runs.
            InitializeComponent();
        }
    }
}
