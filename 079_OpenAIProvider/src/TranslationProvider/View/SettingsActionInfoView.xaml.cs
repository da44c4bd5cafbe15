using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace OpenAI.Provider.TranslationProvider.View
{
    /// <summary>
    /// Tells the user that no open project uses the provider, with a link to the address given (its documentation).
    /// </summary>
    public partial class SettingsActionInfoView : Window
    {
        public SettingsActionInfoView(string documentationUrl)
        {
            InitializeComponent();
            DocumentationLink.NavigateUri = new Uri(documentationUrl);
            DocumentationText.Text = documentationUrl;
        }

        private void DocumentationLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(e.Uri.AbsoluteUri);
            e.Handled = true;
        }
    }
}
