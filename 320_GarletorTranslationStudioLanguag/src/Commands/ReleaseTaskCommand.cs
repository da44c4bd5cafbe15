/*
 * Offers a file-menu command that releases a task for the files selected in the manager view. One
 * shared selection condition supplies the project, the selected task and the files. Its Value
 * decides CanExecute, and its ValueChanged event makes the command raise CanExecuteChanged so the
 * UI asks again. The command is visible only when a project is set and that project has one of the
 * two cloud project types. Execute hands the three selection values to a worker that performs the
 * release.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ReleaseTask;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
    public class ReleaseTaskCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private IManagerFilesCommandInfo _info;
        private readonly ISelectedFileForReleaseTaskCondition _fileCondition;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly IReleaseTaskWorker _releaseTaskWorker;

        public ReleaseTaskCommand(ISelectedFileForReleaseTaskCondition fileCondition, ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            IReleaseTaskWorker taskWorker)
        {
            _fileCondition = fileCondition;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _releaseTaskWorker = taskWorker;
            // The command subscribes once, at construction, so every change in the condition's
            // value re-raises CanExecuteChanged.
            _fileCondition.ValueChanged += OnFileConditionValueChanged;
        }

        #region ManagerFilesCommand Members

        public IManagerFilesCommandInfo Info
        {
            get
            {
                // The info is built lazily and cached. The group header comes from the factory
                // using three group identifiers.
                if (_info == null)
                {
                    ManagerFilesCommandGroup group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                            "ManagerView_ReleaseTask_GroupId",
                            "ManagerViewCompleteTaskGroupId",
                            "ManagerViewOpenProjectInCloudGroupId");

                    _info = new ManagerFilesCommandInfo(ActionNames.ReleaseTask.ToString(), StringResources.ReleaseTaskCommand_Name,
                        StringResources.ReleaseTaskCommand_ToolTip, group);
                }
                return _info;
            }
        }

        public bool IsVisible
        {
            // The null check runs first, so IsCloudDownloadedProject, which dereferences Project,
            // is reached only when a project is set.
            get { return _fileCondition.Project != null && IsCloudDownloadedProject(); }
        }

        #endregion ManagerFilesCommand Members

        #region AbstractManagerCommand Members

        public override void Execute(object parameter)
        {
            // Execute does not check the condition's Value itself; it passes the project, task and
            // files exactly as they are at call time.
            _releaseTaskWorker.Execute(_fileCondition.Project, _fileCondition.SelectedTask, _fileCondition.Files);
        }

        public override bool CanExecute(object parameter)
        {
            return _fileCondition.Value;
        }

        #endregion AbstractManagerCommand Members

        #region Private methods

        private bool IsCloudDownloadedProject()
        {
            // This needs a non-null Project. It returns true for either cloud project type and
            // false for any other type.
            return _fileCondition.Project.ProjectType == ProjectType.LanguageCloudProject
                   || _fileCondition.Project.ProjectType == ProjectType.LanguageCloudProjectFromStarter;
        }

        #endregion

        #region Private Members

        private void OnFileConditionValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }
        #endregion
    }
}
