using System.Windows;
using OpenAI.Provider.TranslationProvider.ViewModel;

namespace OpenAI.Provider.TranslationProvider.View
{
    /// <summary>
    /// The window that adds or edits a prompt over its view model; the explanation shows where the view model offers
    /// it.
    /// </summary>
    public partial class AppendPromptWindow : Window
    {
        public AppendPromptWindow(AppendPromptViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            ExplanationPanel.Visibility = viewModel.ShowExplanationOption ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // OK is enabled only while the prompt is valid; setting DialogResult closes the window.
            DialogResult = true;
        }
    }
}
