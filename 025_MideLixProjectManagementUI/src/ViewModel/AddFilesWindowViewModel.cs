using System;
using System.Windows.Input;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// The add files window: its panel (the project's folders and files) and the commands that apply or cancel what
    /// was added and close the window.
    /// </summary>
    public class AddFilesWindowViewModel : IDisposable
    {
        public AddFilesWindowViewModel(AddFilesViewModel addFilesViewModel, ICommand applyAddFilesChangesCommand, ICommand cancelAddFilesCommand)
        {
            AddFilesViewModel = addFilesViewModel;
            ApplyAddFilesChangesCommand = applyAddFilesChangesCommand;
            CancelAddFilesCommand = cancelAddFilesCommand;
        }

        public AddFilesViewModel AddFilesViewModel { get; }

        public ICommand ApplyAddFilesChangesCommand { get; }

        public ICommand CancelAddFilesCommand { get; }

        public void SaveChanges()
        {
            AddFilesViewModel.SaveChanges();
        }

        public void CancelAddFiles()
        {
            AddFilesViewModel.CancelChanges();
        }

        public void Dispose()
        {
            AddFilesViewModel.Dispose();
        }
    }
}
