/*
 * Creates the file-level and window-level commands for the add-files dialog, building a new
 * command object on every call. The file usage command is the only one here that gets the event
 * aggregator, and the add-files command is the only one that gets the file dialog opener. The
 * apply and cancel commands are bound to the window passed in.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Input;
using Garletor.Platform.UI.Dialogs;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.AddFilesControl.Commands;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.View;
using MideLix.ProjectManagement.UI.Commands;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    [ExcludeFromCodeCoverage]
    public class FilesCommandsProvider : IFilesCommandsProvider
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly IFileDialogOpener _fileDialogOpener;


        public FilesCommandsProvider(IEventAggregator eventAggregator, IMessageService messageService, IFileDialogOpener fileDialogOpener)
        {
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _fileDialogOpener = fileDialogOpener;
        }

        /// <summary>
        /// The command type is written with its full namespace because, inside this namespace, the
        /// bare name AddFilesCommand would bind to the enclosing namespace segment rather than to
        /// the command class.
        /// </summary>
        public ICommand GetAddFilesCommand(IFileDataController dataController, IDisposableWin32Window owner)
        {
            // The owner is passed on as its Windows Forms window interface.
            return new Garletor.TranslationStudio.Common.AddFilesControl.Commands.AddFilesCommand(dataController, owner, _fileDialogOpener);
        }
        public ICommand GetApplyAddFilesChangesCommand(AddFilesWindow window)
        {
            return new ApplyAddFilesChangesCommand(window);
        }

        public ICommand GetCancelAddFilesCommand(AddFilesWindow window)
        {
            return new CancelAddFilesCommand(window);
        }

        /// <summary>
        /// canChangeToLocalizable is fixed into the command when it is created, so a caller that
        /// needs the other setting must request a new command.
        /// </summary>
        public ICommand GetChangeFileUsageCommand(IFileDataController fileDataController, bool canChangeToLocalizable)
        {
            return new ChangeFileUsageCommand(_eventAggregator, fileDataController, canChangeToLocalizable);
        }
        /// <summary>
        /// The remove command receives only the controller, with no aggregator, message service or
        /// owner window.
        /// </summary>
        public ICommand GetRemoveFilesCommand(IFileDataController projectFileDataController)
        {
            return new RemoveFilesCommand(projectFileDataController);
        }
    }
}
