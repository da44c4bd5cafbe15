using System.Diagnostics.CodeAnalysis;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    /// <summary>
    /// When a file is dragged from Explorer onto the start page, a dialog is opened.
    /// This dialog consists of a header next to a button that offers to create a new project,
    /// a new local project, a new cloud project or to translate single documents.
    ///
    /// Below this header a listbox is shown containing all files that are
    /// dragged.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class WelcomeFilesDialog 
    {
        /// <summary>
        /// Initialize a new instance of <see cref="WelcomeFilesDialog"/> class.
        /// </summary>
        public WelcomeFilesDialog()
        {
            InitializeComponent();

            Title = StringResources.DragDrop_NewProjectDialogTitle;
            FilesHeader.Content = StringResources.DragDrop_FilesLabel;

            CreateNewProjectButton.Content = StringResources.DragDrop_NewProject;
            CreateLocalProjectButton.Content = StringResources.DragDrop_NewLocalProject;
            CreateCloudProjectButton.Content = StringResources.DragDrop_NewCloudProject;
            TranslateSingleDocumentButton.Content = StringResources.DragDrop_SingleDocument;

            // The dialog binds to itself, so Proxy.Files in XAML resolves through the Proxy
            // property, which must be set before the dialog is shown.
            DataContext = this;
        }

        public IWelcomeProxy Proxy { get; set; }

        private void CreateNewProjectButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Closes the popup before hiding the window.
            CreateProjectToggle.IsChecked = false;
            // Hiding first means the dialog is not in the way while the proxy runs its possibly
            // long action; Close then releases it.
            Hide();
            Proxy.CreateNewProjectBasedOnContext();
            Close();
        }
        private void CreateLocalProjectButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CreateProjectToggle.IsChecked = false;
            Hide();
            Proxy.NewProject();
            Close();
        }

        private void CreateCloudProjectButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CreateProjectToggle.IsChecked = false;
            Hide();
            Proxy.CreateNewLanguageCloudProject();
            Close();
        }

        private void TranslateSingleDocumentButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CreateProjectToggle.IsChecked = false;

            // Opening more than one file as single documents needs confirmation; Cancel returns
            // and leaves the dialog open.
            if (Proxy.Files.Count > 1)
            {
                var result = System.Windows.MessageBox.Show(StringResources.DragDrop_ConfirmCreateMultipleSingleDocuments,
                    StringResources.DragDrop_NewProjectDialogTitle, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question);
                if (result != System.Windows.MessageBoxResult.OK)
                {
                    return;
                }
            }

            Hide();
            Proxy.OpenDocument();
            Close();
        }
    }
}
