/*
 * Assembles the view model for the add-files window from the inner add-files view model and the
 * window's apply and cancel commands. GetAddFilesViewModel wraps the WPF window so the inner
 * builder receives a Win32 owner. It then asks the commands builder for the two window-level
 * commands, both bound to that same window.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Garletor.Platform.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.View;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    [ExcludeFromCodeCoverage]
    public class AddFilesWindowViewModelBuilder : IAddFilesWindowViewModelBuilder
    {
        private readonly IAddFilesViewModelBuilder _addFilesViewModelBuilder;
        private readonly IAddFilesViewModelCommandsBuilder _addFilesViewModelBuilderHelper;
        public AddFilesWindowViewModelBuilder(IAddFilesViewModelBuilder addFilesViewModelBuilder, IAddFilesViewModelCommandsBuilder addFilesViewModelBuilderHelper)
        {
            _addFilesViewModelBuilder = addFilesViewModelBuilder;
            _addFilesViewModelBuilderHelper = addFilesViewModelBuilderHelper;
        }

        public AddFilesWindowViewModel GetAddFilesViewModel(Garletor.ProjectApi.IProject project, AddFilesWindow window)
        {
            // The adapter turns the WPF window into the owner type that the inner builder expects.
            // The unwrapped window object itself is what the apply and cancel commands receive.
            WpfOwnerAdapter wpfOwnerAdapter = new WpfOwnerAdapter(window);

            AddFilesViewModel addFilesViewModel = _addFilesViewModelBuilder.GetAddFilesViewModel(project, wpfOwnerAdapter.Get());
            ICommand applyAddFilesChangesCommand = _addFilesViewModelBuilderHelper.GetApplyAddFilesChangesCommand(window);
            ICommand cancelAddFilesCommand = _addFilesViewModelBuilderHelper.GetCancelAddFilesCommand(window);

            // The window view model receives the already configured inner view model, so its
            // commands are bound to this project and window before the window shows it.
            return new AddFilesWindowViewModel(addFilesViewModel, applyAddFilesChangesCommand, cancelAddFilesCommand);
        }
    }
}
