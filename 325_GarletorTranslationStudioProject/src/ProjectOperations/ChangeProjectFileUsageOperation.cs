/*
 * Project operation that lets the user pick a new role for a set of project files in a modal
 * dialog and then applies that role. Execute checks a two-element argument array holding a
 * non-empty file array and a boolean flag, then passes both to ChangeFileType. ChangeFileType
 * builds the dialog's view model from the files and the flag, shows it through the display
 * service, and on confirmation hands the files and the chosen role to the file-type service along
 * with a callback that routes that service's messages to the message service. A cancelled dialog
 * returns false and no file is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Common.Projects;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class ChangeProjectFileUsageOperation : AbstractProjectOperation
    {
        private const string Id = "ChangeProjectFileUsageOperation";
        private readonly IMessageService _messageService;

        private readonly IChangeFileTypeService _changeFileTypeService;
        private readonly IDisplayService _displayService;

        public ChangeProjectFileUsageOperation(IProjectOperationSpecification specification,
            IMessageService messageService, IChangeFileTypeService changeFileTypeService,
            IDisplayService displayService) :
            base(specification)
        {
            _messageService = messageService;
            _changeFileTypeService = changeFileTypeService;
            _displayService = displayService;
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            // Case-sensitive id match combined with the base class's check.
            return Id == operationId && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(StringResources.NullArgumentReceived);
            }

            if (args.Length != 2)
            {
                throw new ArgumentException(StringResources.WrongNumberOfArgumentsReceived);
            }

            IProjectFile[] filesToChange = args[0] as IProjectFile[];
            // An empty array is rejected with the same error as a wrong type, so the dialog never
            // opens for zero files.
            if (filesToChange == null || filesToChange.Length == 0)
            {
                throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
            }

            bool canChangeToLocalizable;

            object obj = args[1];
            // args[1] must be a boxed bool; any other value, including null, fails this test and
            // throws.
            if (obj is bool)
            {
                // The flag goes to the view model unchanged; how it limits the choice is decided
                // there.
                canChangeToLocalizable = (bool)obj;
            }
            else
            {
                throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
            }

            var result = ChangeFileType(filesToChange, canChangeToLocalizable);
            return new SimpleBooleanProjectOperationResult(result);
        }

        public bool ChangeFileType(IProjectFile[] projectFiles, bool canChangeToLocalizable)
        {
            // This one list is shared by the view model and the later Change call, so both work on
            // the same files.
            var projectFileList = projectFiles.ToList();

            var viewModel = new ChangeFileTypeViewModel(projectFileList, canChangeToLocalizable, new HelpCommand());

            // GetValueOrDefault turns a null dialog result into false, which the check below
            // treats as a cancel.
            var result = _displayService.ShowDialog<IWindow<IChangeFileTypeViewModel>, IChangeFileTypeViewModel>(viewModel).GetValueOrDefault();
            // Maps each message level to the matching message service call; any other level is
            // dropped without a message. The delegate is built before the cancel check but is only
            // used by Change.
            Action<string, MessageLevel> showMessageAction = delegate(string message, MessageLevel level)
            {
                switch (level)
                {
                    case MessageLevel.Information:
                        _messageService.ShowInformation(message);
                        break;
                    case MessageLevel.Warning:
                        _messageService.ShowWarning(message);
                        break;
                    case MessageLevel.Error:
                        _messageService.ShowError(message);
                        break;
                    default:
                        break;
                }
            };

            if (result == false)
            {
                return false;
            }

            // SelectedFileRole is read after the dialog has closed, so it holds the user's final
            // choice; the service's return value becomes the operation result.
            return _changeFileTypeService.Change(projectFileList, viewModel.SelectedFileRole, showMessageAction);
        }

        public override bool Equals(object obj)
        {
            return obj is ChangeProjectFileUsageOperation;
        }

        public override int GetHashCode()
        {
            return 89225437;
        }
    }
}
