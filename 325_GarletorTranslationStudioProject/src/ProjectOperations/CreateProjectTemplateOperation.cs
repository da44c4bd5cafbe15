/*
 * Project operation that saves the current project as a project template at a file path the user
 * picks. Execute checks a two-element argument array holding the project management service and a
 * boolean, then calls CreateNewProjectTemplate. For a published project, that method schedules a
 * suspend-and-synchronize job first and resumes the server synchronization thread at the end.
 * Templates already registered at the same path are deleted before the new one is created and
 * saved, and the template settings dialog is shown afterwards only when the boolean asks for it. A
 * cancelled path choice yields null, which Execute reports as failure.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Server;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class CreateProjectTemplateOperation : AbstractProjectOperation
    {
        private const string OperationId = "CreateProjectTemplateOperation";
        private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
        private readonly IServerProjectService _serverProjectService;

        public CreateProjectTemplateOperation(IProjectOperationSpecification projectOperationSpecification,
            IProjectSettingsDialogBuilder projectSettingsDialogBuilder, IServerProjectService serverProjectService) :
                base(projectOperationSpecification)
        {
            _projectSettingsDialogBuilder = projectSettingsDialogBuilder;
            _serverProjectService = serverProjectService;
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

            var projectManagementService = args[0] as IProjectManagementService;

            if (projectManagementService == null)
            {
                throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
            }

            // This is a direct unboxing cast: a non-bool args[1] throws InvalidCastException and a
            // null one throws NullReferenceException, not the ArgumentException used above.
            bool showTemplateSettingsDialog = (bool)args[1];

            var result = CreateNewProjectTemplate(projectManagementService, project, showTemplateSettingsDialog);
            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = result != null,
                Result = result
            };
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return operationId.Equals(OperationId) && base.IsAllowed(project, operationId);
        }

        public IProjectTemplate CreateNewProjectTemplate(IProjectManagementService service,
            IProject project, bool showTemplateSettingsDialog)
        {
            // A null path means the user cancelled the save dialog; the method then returns null
            // and changes nothing.
            var templateFilePath = CommonPaths.SaveProjectTemplate(StudioPlatform.Studio.DefaultOwnerWindow);

            if (templateFilePath != null)
            {
                if (project.IsPublished)
                {
                    // Published projects get a suspend-and-synchronize job scheduled through the
                    // global job service, and execution continues without waiting on it.
                    var publishJobRequest =
                        new SuspendAndSynchronizeProjectJobRequest(project, _serverProjectService);
                    var job = GlobalServices.JobService.ScheduleJob(publishJobRequest);
                }

                //delete existing templates based on the same file path.
                foreach (var existingTemplate in
                    project.ProjectsProvider.ProjectTemplates.Where(existingTemplate =>
                        Equals(existingTemplate.FilePath, templateFilePath)))
                {
                    // Old templates with the same path are removed so one file does not back two
                    // provider entries. The filter uses object.Equals, an ordinal, case-sensitive
                    // string comparison, so a path that differs only in case is kept.
                    existingTemplate.Delete();
                }

                var templateName = System.IO.Path.GetFileNameWithoutExtension(templateFilePath);

                // The template is created with an empty name from the chosen path and the project,
                // then saved before the optional settings dialog opens.
                var template = service.ProjectsProvider.CreateNewProjectTemplate(string.Empty,
                    templateFilePath, project);

                template.Save();

                if (showTemplateSettingsDialog)
                {
                    using (var settingsDialog = _projectSettingsDialogBuilder.CreateProjectTemplateSettingsDialog(template))
                    {
                        // Opens the dialog on the template details page, identified by its
                        // category and page ids.
                        settingsDialog.ActivateSettingsPage("ProjectTemplateSettingsCategory", "ProjectTemplateDetailsSettingsPage");
                        settingsDialog.ShowDialog(StudioPlatform.Studio.DefaultOwnerWindow);
                    }
                }

                if (project.IsPublished)
                {
                    // Pairs with the suspend job above; IsPublished is read again here, so both
                    // steps depend on the same check.
                    _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
                }

                return template;
            }

            return null;
        }

        /// <summary>
        /// Equality is by type, consistent with the constant hash code below.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is CreateProjectTemplateOperation;
        }

        public override int GetHashCode()
        {
            return 89905216;
        }
    }
}
