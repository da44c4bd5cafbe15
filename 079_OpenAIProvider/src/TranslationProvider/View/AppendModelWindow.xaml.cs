using System.Windows;

namespace OpenAI.Provider.TranslationProvider.View
{
    /// <summary>
    /// The window that adds or edits a connection; its view model (AppendModelViewModel) is its data context and
    /// closes it when the connection is accepted.
    /// </summary>
    public partial class AppendModelWindow : Window
    {
        public AppendModelWindow()
        {
            InitializeComponent();
        }
    }
}
