using System.IO;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// What the return package wizard's pages share: the project, the files of its tasks the package may hold, those the
    /// user selects (at first every one that can go into it), the package file and its comment. Whether the files are
    /// verified first is the project's returning package setting. The logon flags tell how the connection to the server of
    /// a published project went; a project of this computer needs none.
    /// </summary>
    public class CreateReturnPackageWizardData : AbstractWizardData, ICreateReturnPackageWizardData
    {
        public CreateReturnPackageWizardData(IProject project, ITaskFile[] taskFiles, IApiClientBuilder apiClientBuilder)
        {
            Project = project;
            TaskFiles = taskFiles;
            ApiClientBuilder = apiClientBuilder;
            SelectedTaskFiles = taskFiles.Where(taskFile => CanIncludeInReturnPackage(taskFile.ProjectFile)).ToArray();
            RunVerificationBeforeReturningPackage = project.Settings.GetSettingsGroup<ReturningPackageSettings>().RunVerificationBeforeReturningPackage;
            SuccessFullyConnectedAndLoggedOn = !project.IsPublished;
        }

        public IProject Project { get; }

        public ITaskFile[] TaskFiles { get; }

        public ITaskFile[] SelectedTaskFiles { get; set; }

        public string PackageTargetFilePath { get; set; }

        public string Comment { get; set; }

        /// <summary>The tasks the selected files belong to, each once.</summary>
        public IManualTask[] SelectedTasks => SelectedTaskFiles.Select(taskFile => taskFile.Task).OfType<IManualTask>().Distinct().ToArray();

        public bool LogonFailed { get; set; }

        public bool LogonCancelled { get; set; }

        public bool ServerConnectionError { get; set; }

        public bool SuccessFullyConnectedAndLoggedOn { get; set; }

        public bool RunVerificationBeforeReturningPackage { get; }

        public IApiClientBuilder ApiClientBuilder { get; }

        public bool IncludeVerificationReports { get; set; }

        /// <summary>A file can go back in the package when it is on this computer.</summary>
        public bool CanIncludeInReturnPackage(IProjectFile file)
        {
            return file != null && File.Exists(file.LocalFilePath);
        }
    }
}
