using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    /// <summary>
    /// Makes the add files window of the controller's project, over the program's window, its view model made for
    /// it (the panel over the controller and folder service the command service keeps for the project).
    /// </summary>
    public class AddFilesWindowBuilder : IAddFilesWindowBuilder
    {
        private readonly IAddFilesWindowViewModelBuilder _addFilesWindowViewModelBuilder;
        private readonly IStudioWindow _studioWindow;

        public AddFilesWindowBuilder(IAddFilesWindowViewModelBuilder addFilesWindowViewModelBuilder, IStudioWindow studioWindow)
        {
            _addFilesWindowViewModelBuilder = addFilesWindowViewModelBuilder;
            _studioWindow = studioWindow;
        }

        public AddFilesWindow GetAddFilesWindow(IFileDataController projectFileDataController, IProjectFolderService projectFolderService)
        {
            var window = new AddFilesWindow();
            // The handle is made now, over the program's window: the panel's file dialogs are owned by it.
            new System.Windows.Interop.WindowInteropHelper(window) { Owner = _studioWindow.NativeWindow.Handle }.EnsureHandle();
            window.DataContext = _addFilesWindowViewModelBuilder.GetAddFilesViewModel(projectFileDataController.Project, window);
            return window;
        }
    }
}
