using System;
using System.IO;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.ProjectApi.Implementation.Server
{
    /// <summary>
    /// Opens a project published on a project server as a project of the provider: the server's package of the
    /// project (its project file and files) is downloaded through the server's commute client and unpacked into the
    /// local folder, and the project keeps that it is published there, in which organization, and the time stamp of
    /// the package it holds, from which its synchronization goes on.
    /// </summary>
    public class OpenServerProjectOperation : PackageOperation, IOpenServerProjectOperation
    {
        private const string PreparePublishOperationId = "PreparePublishProjectOperation";

        private readonly ProjectsProvider _projectsProvider;
        private readonly ICommuteClientFactory _commuteClientFactory;
        private readonly Uri _serverUri;
        private readonly Guid _projectGuid;
        private readonly string _localProjectFolder;

        internal OpenServerProjectOperation(ProjectsProvider projectsProvider, ICommuteClientFactory commuteClientFactory, Uri serverUri,
            Guid projectGuid, string localProjectFolder)
            : base(null, new Xml.ProjectPackageImport
            {
                Guid = Guid.NewGuid(),
                PackageGuid = projectGuid,
                PackageName = projectGuid.ToString(),
                Status = Xml.PackageStatus.NotStarted
            })
        {
            Util.CheckArgumentNotNull("serverUri", serverUri);
            Util.CheckArgumentNotNull("localProjectFolder", localProjectFolder);
            _projectsProvider = projectsProvider;
            _commuteClientFactory = commuteClientFactory;
            _serverUri = serverUri;
            _projectGuid = projectGuid;
            _localProjectFolder = localProjectFolder;
        }

        /// <summary>
        /// The project's package is on the server, not in a file.
        /// </summary>
        public override bool PackageExists
        {
            get { return true; }
        }

        protected override void Execute()
        {
            IProject existingProject = _projectsProvider.GetProject(_projectGuid);
            if (existingProject != null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_AlreadyInList, existingProject.Name));
            }
            _projectsProvider.CheckProjectFolder(_localProjectFolder);
            ICommuteClient client = _commuteClientFactory.CreateCommuteClient(_serverUri, false);
            ServerProject serverProject = client.GetProject(_projectGuid);
            string packageFilePath = Path.Combine(_projectsProvider.CreateTemporaryFolder(), _projectGuid.ToString("N") + FileTypes.ProjectPackageFileExtension);
            SynchronizationPackageInfo package = client.DownloadProjectPackage(_projectGuid, packageFilePath, OnDownloadProgress);
            if (CancelRequested)
            {
                return;
            }
            if (package == null || serverProject == null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.ProjectsProvider_ServerProjectNotFound, _projectGuid, _serverUri));
            }

            string projectFilePath = PackageArchive.Extract(packageFilePath, _localProjectFolder);
            Project project = (Project)_projectsProvider.ImportProject(projectFilePath);
            // The user signed in to the server is named on the project as on a publication: the program's
            // prepare-publish operation reads the user from the server's sign-in.
            IProjectOperation prepare = _projectsProvider.ProjectOperationFactory?.Resolve(PreparePublishOperationId, project);
            prepare?.Execute(project, PreparePublishOperationId, new object[] { _serverUri, serverProject.OrganizationPath });
            ((PublishProjectOperation)project.PublishProjectOperation).Opened(_commuteClientFactory, _serverUri, serverProject.OrganizationPath, package.NewPackageTimeStamp);
            ProjectImpl = project;
        }

        private void OnDownloadProgress(object sender, DownloadProjectPackageEventArgs e)
        {
            // The download is the first part of the work; unpacking the package is the rest.
            ReportProgress(e.PercentComplete * 9 / 10, e.CurrentOperationDescription);
            e.Cancel = CancelRequested;
        }
    }
}
