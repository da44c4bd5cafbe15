using System.Windows;
using System.Windows.Controls;
using OpenAI.Provider.TranslationProvider.ViewModel;

namespace OpenAI.Provider.TranslationProvider.View
{
    /// <summary>
    /// The AI assistant's settings window; its view model (AssistantSettingsViewModel) is its data context and closes it
    /// when the settings are saved.
    /// </summary>
    public partial class AssistantSettingsWindow : Window
    {
        public AssistantSettingsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The prompts selected in the grid are the view model's selected prompts.
        /// </summary>
        private void PromptsGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is AssistantSettingsViewModel viewModel)
            {
                viewModel.SelectedPromptItems = PromptsGrid.SelectedItems;
            }
        }
    }
}
