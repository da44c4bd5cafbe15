using System.Windows;

namespace OpenAI.Provider.TranslationProvider.View
{
    /// <summary>
    /// The provider's settings window; its view model (SettingsViewModel) is its data context and closes it when the
    /// settings are saved.
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
        }
    }
}
