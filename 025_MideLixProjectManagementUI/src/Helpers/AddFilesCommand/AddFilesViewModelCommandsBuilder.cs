/*
 * Hands out the ICommand objects used by the add-files control, mostly by forwarding to two
 * providers. Folder commands come from the folder provider, and the file commands plus the
 * window's apply and cancel commands come from the files provider. The window-loaded command is
 * the only one this class constructs itself.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Garletor.Platform.UI.Dialogs;
using Garletor.TranslationStudio.Common.AddFilesControl.Commands;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    [ExcludeFromCodeCoverage]
    public class AddFilesViewModelCommandsBuilder : IAddFilesViewModelCommandsBuilder
    {
        private readonly IFilesCommandsProvider _filesCommandsProvider;
        private readonly IFolderCommandsProvider _folderCommandsProvider;

        public AddFilesViewModelCommandsBuilder(IFilesCommandsProvider filesCommandsProvider, IFolderCommandsProvider folderCommandsProvider)
        {
            _filesCommandsProvider = filesCommandsProvider;
            _folderCommandsProvider = folderCommandsProvider;
        }

        /// <summary>
        /// Folder selection and folder removal take the project folder service, while creating and
        /// adding folders take the file data controller. Each getter needs its matching object.
        /// </summary>
        public ICommand GetProjectFolderSelectionCommand(IProjectFolderService projectFolderService)
        {
            return _folderCommandsProvider.GetProjectFolderSelectionCommand(projectFolderService);
        }


        public ICommand GetCreateNewFolderCommand(IFileDataController projectFileDataController)
        {
            return _folderCommandsProvider.GetCreateNewFolderCommand(projectFileDataController);
        }

        public ICommand GetAddFolderCommand(IFileDataController dataController)
        {
            return _folderCommandsProvider.GetAddFolderCommand(dataController);
        }

        public ICommand GetRemoveFolderCommand(IProjectFolderService projectFolderService)
        {
            return _folderCommandsProvider.GetRemoveFolderCommand(projectFolderService);
        }

        /// <summary>
        /// The owner window goes only to the add-files command, the one file command here that
        /// receives an owner.
        /// </summary>
        public ICommand GetAddFilesCommand(IFileDataController dataController, IDisposableWin32Window owner)
        {
            return _filesCommandsProvider.GetAddFilesCommand(dataController, owner);
        }
        public ICommand GetRemoveFilesCommand(IFileDataController projectFileDataController)
        {
            return _filesCommandsProvider.GetRemoveFilesCommand(projectFileDataController);
        }


        /// <summary>
        /// canChangeToLocalizable is passed through unchanged; this builder adds no rule of its own
        /// about which usage changes are allowed.
        /// </summary>
        public ICommand GetChangeFileUsageCommand(IFileDataController fileDataController, bool canChangeToLocalizable)
        {
            return _filesCommandsProvider.GetChangeFileUsageCommand(fileDataController, canChangeToLocalizable);
        }

        /// <summary>
        /// The apply and cancel commands are tied to a concrete AddFilesWindow instance rather than
        /// to an owner handle or a data controller.
        /// </summary>
        public ICommand GetApplyAddFilesChangesCommand(AddFilesWindow window)
        {
            return _filesCommandsProvider.GetApplyAddFilesChangesCommand(window);
        }

        public ICommand GetCancelAddFilesCommand(AddFilesWindow window)
        {
            return _filesCommandsProvider.GetCancelAddFilesCommand(window);
        }
        /// <summary>
        /// Unlike the other getters, this one does not consult a provider. It constructs a new
        /// WindowLoadedCommand for the given controller on each call, so every call yields a
        /// distinct instance.
        /// </summary>
        public ICommand GetWindowLoadedCommand(IFileDataController dataController)
        {
            return new WindowLoadedCommand(dataController);
        }
    }
}
