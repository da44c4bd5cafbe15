/*
 * Adds a files-view command that reverts the selected native-target files to XLIFF by passing the
 * condition's project and files to IRevertToXliffWorker. The command is shown only for projects of
 * type Standard, GSContribute, GSDefault or GSReview. It is enabled while
 * ISelectedNativeTargetTranslatableFileCondition reports true, and the condition's ValueChanged
 * event calls OnCanExecuteChanged.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.FilesView.Workers;
using Garletor.TranslationStudio.ProjectManagement.ResourcesNew.i18n;
using System.Windows.Media;


namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Commands
{
    public class RevertToXliffCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly IRevertToXliffWorker _revertToXliffWorker;
        private readonly ISelectedNativeTargetTranslatableFileCondition _condition;
        /// <summary>
        /// Lazily created by Info on first read.
        /// </summary>
        private IManagerFilesCommandInfo _info;

        public RevertToXliffCommand(ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
                                    IRevertToXliffWorker revertToXliffWorker,
                                    ISelectedNativeTargetTranslatableFileCondition condition)
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _revertToXliffWorker = revertToXliffWorker;
            _condition = condition;
            _condition.ValueChanged += _condition_ValueChanged;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    // Revert group first, open-in-cloud group second, an empty third heading and a
                    // null fourth.
                    var group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(HeadingIds.ManagerViewRevertToXliffGroupId,
                                                                 HeadingIds.ManagerViewOpenFileInCloudGroupId, "", null);                                
                    _info = new ManagerFilesCommandInfo(ActionNames.RevertToXliffCommand.ToString(),
                                                        StringResources.RevertToXliffCommand_Name,
                                                        StringResources.RevertToXliffCommand_ToolTip, group, 0);
                }

                return _info;
            }
        }

        public bool IsVisible 
        {
            get
            {
                // The project is checked for null before IsStandardOrServerProject reads its type.
                return _condition.Project != null && IsStandardOrServerProject();
            }
        }

        public override bool CanExecute(object parameter)
        {
            // Parameter ignored; mirrors the condition's Value.
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            // All work is delegated. The worker receives the project and files the condition holds
            // when the command runs.
            _revertToXliffWorker.Revert(_condition.Project, _condition.Files); 
        }

        private bool IsStandardOrServerProject()
        {
            // Any ProjectType outside these four hides the command, whatever files are selected.
            return _condition.Project.ProjectType == ProjectType.Standard ||
                  _condition.Project.ProjectType == ProjectType.GSContribute ||
                  _condition.Project.ProjectType == ProjectType.GSDefault ||
                  _condition.Project.ProjectType == ProjectType.GSReview;
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }

        /// <summary>
        /// Forwards the interface's Icon to the base Icon property.
        /// </summary>
        DrawingImage IManagerFileCommand.Icon { get => Icon; set => Icon = value; }

        /// <summary>
        /// Lets interface callers trigger the base OnCanExecuteChanged.
        /// </summary>
        void IManagerFileCommand.OnCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }
    }
}
