/*
 * Imports a project from a file, asks it to prepare a publish operation for a server URI and
 * organization path, runs that operation and can poll until it finishes. The project is saved
 * after the result is logged. A failure is then raised if the status does not fit the mode:
 * Scheduled when not waiting, Succeeded when waiting. The provider is saved only when that check
 * passes.
 */
using System;
using System.IO;
using System.Management.Automation;
using System.Threading;

namespace Garletor.ProjectApi.Automation
{
    [Cmdlet(VerbsData.Publish, "Project", SupportsShouldProcess = false)]
    public class PublishProject : ProjectApiCmdlet
    {
        [Parameter(Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public string ProjectFilePath { get; set; }

        [Parameter(Mandatory = true, Position = 2, ValueFromPipelineByPropertyName = true)]
        public String ServerUri { get; set; }

        [Parameter(Mandatory = true, Position = 3, ValueFromPipelineByPropertyName = true)]
        public String OrganizationPath { get; set; }

        [Parameter(Mandatory = true, Position = 4, ValueFromPipelineByPropertyName = true)]
        public bool WaitForCompletion { get; set; }

        protected override void ProcessRecord()
        {
            base.ProcessRecord();

            try
            {
                // The projects folder is the parent of the folder that holds the file, so
                // C:\work\projects\alpha\alpha.proj gives C:\work\projects.
                String projectsFolderPath = Directory.GetParent(Path.GetDirectoryName(ProjectFilePath)).FullName;
                var projectsProvider = GetProjectsProvider(projectsFolderPath);
                var project = projectsProvider.ImportProject(ProjectFilePath);
                var uri = new Uri(ServerUri);

                Log("Publishing project...");
                var parameters = new object[] { uri, OrganizationPath };

                // The operation is looked up by its name string and given the URI and organization
                // path in that order.
                IProjectOperationResult operationResult = project.ExecuteOperation("PreparePublishProjectOperation", parameters);

                Garletor.ProjectApi.Server.IPublishProjectOperation operation = operationResult.Result as Garletor.ProjectApi.Server.IPublishProjectOperation;

                operation.Execute();

                if (WaitForCompletion)
                {
                    Log("Publishing scheduled, waiting for completion...");

                    // Polls once a second with no timeout, calling Refresh before each recheck of
                    // IsFinished.
                    while (!operation.IsFinished)
                    {
                        Thread.Sleep(1000);
                        operation.Refresh();
                    }
                }

                LogExecutionResult(operation.Result);

                // Runs before the status checks, so the project is written even when a failure
                // exception follows; the provider save below is skipped then.
                project.Save();

                if (!WaitForCompletion && operation.Status != Garletor.ProjectApi.Server.PublicationStatus.Scheduled)
                {
                    throw new ProjectApiException("Scheduling publish project failed.");
                }

                if (WaitForCompletion && operation.Status != Garletor.ProjectApi.Server.PublicationStatus.Succeeded)
                {
                    throw new ProjectApiException("Publishing project failed.");
                }

                project.ProjectsProvider.Save();
            }
            catch (Exception exception)
            {
                // Every exception, including both status-check failures, ends the cmdlet as a
                // terminating error.
                ThrowTerminatingError(new ErrorRecord(exception, "ProjectFromTemplateProject", ErrorCategory.NotSpecified, null));
            }
        }
    }
}
