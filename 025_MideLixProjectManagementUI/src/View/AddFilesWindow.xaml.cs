using System.Windows;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// The manager's add files window: the project's folders and files, and OK and Cancel, which apply or cancel what
    /// was added. Once shown, its panel takes the project's files (the panel's window loaded command).
    /// </summary>
    public partial class AddFilesWindow : Window
    {
        public AddFilesWindow()
        {
            InitializeComponent();
            Title = StringResources.AddFilesCommand_Name;
            OkButton.Content = StringResources.AddFilesWindow_Ok;
            CancelButton.Content = StringResources.AddFilesWindow_Cancel;
            Loaded += (sender, e) => (DataContext as AddFilesWindowViewModel)?.AddFilesViewModel.WindowLoadedCommand.Execute(e);
        }
    }
}
