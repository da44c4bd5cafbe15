using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
    /// <summary>
    /// Opens the server project chosen in the open server project wizard into the chosen folder, through the program's
    /// projects provider: the server's package of the project is unpacked there and the project is added to the
    /// provider, published in its organization. The operation is kept in the wizard's data.
    /// </summary>
    internal class OpenServerProjectOperationJobRequest : AbstractJobRequest, IOpenServerProjectOperationJobRequest
    {
        private readonly ProjectsProvider _projectsProvider;
        private readonly IOpenServerProjectWizardData _data;

        public OpenServerProjectOperationJobRequest(ProjectsProvider projectsProvider, IOpenServerProjectWizardData data)
            : base(string.Format(StringResources.OpenServerProjectJobRequest_Name, data.ServerProject?.Name), true)
        {
            _projectsProvider = projectsProvider ?? throw new ArgumentNullException(nameof(projectsProvider));
            _data = data;
        }

        public IOpenServerProjectOperation OpenServerProjectOperation { get; private set; }

        public override void Execute(IJobExecutionContext context)
        {
            if (_data.ServerUri == null || _data.ServerProject == null || string.IsNullOrEmpty(_data.ClientLocation))
            {
                throw new InvalidOperationException(StringResources.OpenServerProjectWizard_OpenFailed);
            }

            var operation = _projectsProvider.OpenServerProject(_data.ServerUri.GetProjectServerQualifiedUri(), _data.ServerProject.ProjectId, _data.ClientLocation);
            OpenServerProjectOperation = operation;
            _data.Operation = operation;
            operation.StatusChanged += (packageOperation, status) =>
                context.ReportProgress(packageOperation.PercentComplete, packageOperation.CurrentOperationDescription);
            operation.Start();

            if (operation.Status != PackageStatus.Completed)
            {
                throw OpenServerProjectOperationFailedException.Create(operation, StringResources.OpenServerProjectWizard_OpenFailed);
            }
        }
    }
}
