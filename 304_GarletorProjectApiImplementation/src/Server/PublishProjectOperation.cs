using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.ProjectApi.Implementation.Server
{
    /// <summary>
    /// The publication of a project on a project server, as the project hands it out. Where the project goes (the
    /// server, the organization, the user) and how far its publication came are kept in the project's
    /// <see cref="PublishProjectOperationSettings"/>, so a project that was published stays published when it is
    /// opened again. <see cref="Prepare"/> names the server; <see cref="Execute"/> uploads a package of the project
    /// (its project file and the latest version of each of its files) through the server's commute client, and
    /// <see cref="Refresh"/> reads the status the server reports while it publishes the package.
    /// </summary>
    public class PublishProjectOperation : IPublishProjectOperation
    {
        private readonly Project _project;
        private ICommuteClientFactory _commuteClientFactory;
        private bool _cancelRequested;
        private ExecutionResult _result = NewResult();

        public PublishProjectOperation(Project project)
        {
            _project = project;
        }

        public event EventHandler<PublicationStatusEventArgs> Progress;

        private PublishProjectOperationSettings Settings
        {
            get { return _project.Settings.GetSettingsGroup<PublishProjectOperationSettings>(); }
        }

        public Uri ServerUri
        {
            get { return ToUri(Settings.ServerUri.Value); }
        }

        public Uri UnqualifiedServerUri
        {
            get { return ToUri(Settings.UnqualifiedServerUri.Value); }
        }

        public string OrganizationPath
        {
            get { return Settings.OrganizationPath.Value; }
        }

        public string ServerUserName
        {
            get { return Settings.ServerUserName.Value; }
        }

        public string OriginalServerUserName
        {
            get { return Settings.OriginalServerUserName.Value; }
        }

        public string OriginalServerUserType
        {
            get { return Settings.OriginalServerUserType.Value; }
        }

        /// <summary>
        /// A project with no server is unpublished; a prepared publication has not started until it is executed.
        /// </summary>
        public PublicationStatus Status
        {
            get { return ServerUri == null ? PublicationStatus.Unpublished : Settings.PublicationStatus.Value; }
        }

        public string CurrentOperationDescription { get; private set; }

        public int PercentComplete { get; private set; }

        /// <summary>
        /// The publication has ended: published, failed or rolled back.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                switch (Status)
                {
                    case PublicationStatus.Succeeded:
                    case PublicationStatus.Published:
                    case PublicationStatus.Failed:
                    case PublicationStatus.RolledBack:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public IExecutionResult Result
        {
            get { return _result; }
        }

        /// <summary>
        /// Whether the project is on a project server: its publication has succeeded.
        /// </summary>
        internal bool IsPublished
        {
            get { return Status == PublicationStatus.Succeeded || Status == PublicationStatus.Published; }
        }

        /// <summary>
        /// Names the server (a commute client address) and organization the project is to be published in, and the
        /// user who publishes it; the publication starts anew.
        /// </summary>
        public void Prepare(ICommuteClientFactory commuteClientFactory, Uri serverUri, string organizationPath,
            string serverUserName, string originalServerUserName, string originalServerUserType)
        {
            _commuteClientFactory = commuteClientFactory;
            Settings.ServerUri.Value = serverUri.AbsoluteUri;
            Settings.UnqualifiedServerUri.Value = commuteClientFactory.GetUnqualifiedServerUri(serverUri).AbsoluteUri;
            Settings.OrganizationPath.Value = organizationPath;
            Settings.ServerUserName.Value = serverUserName;
            Settings.OriginalServerUserName.Value = originalServerUserName;
            Settings.OriginalServerUserType.Value = originalServerUserType;
            _result = NewResult();
            SetStatus(PublicationStatus.NotStarted, 0, null);
        }

        /// <summary>
        /// Saves the project, writes its package and uploads it to the server, which schedules its publication. A
        /// cancelled upload rolls the publication back; a refused one fails it.
        /// </summary>
        public void Execute()
        {
            _cancelRequested = false;
            _result = NewResult();
            string packageFilePath = Path.Combine(Path.GetTempPath(), _project.Guid.ToString("N") + FileTypes.ProjectPackageFileExtension);
            try
            {
                SetStatus(PublicationStatus.Uploading, 0, null);
                _project.Save();
                WritePackage(packageFilePath);
                bool scheduled = CommuteClient.InitiatePublishProjectPackage(_project.Guid, packageFilePath, OnUploadProgress);
                SetStatus(scheduled ? PublicationStatus.Scheduled : _cancelRequested ? PublicationStatus.RolledBack : PublicationStatus.Failed,
                    PercentComplete, CurrentOperationDescription);
            }
            catch (Exception exception)
            {
                _result.ReportMessage(_project.Name, exception.Message, MessageLevel.Error, exception);
                SetStatus(PublicationStatus.Failed, PercentComplete, exception.Message);
            }
            finally
            {
                if (File.Exists(packageFilePath))
                {
                    File.Delete(packageFilePath);
                }
            }
            _project.Save();
        }

        /// <summary>
        /// Reads how far the server came with a scheduled publication.
        /// </summary>
        public void Refresh()
        {
            if (Status == PublicationStatus.Unpublished || Status == PublicationStatus.NotStarted || IsFinished)
            {
                return;
            }
            AsyncServerOperation operation = CommuteClient.GetPublishProjectPackageStatus(_project.Guid);
            if (operation == null)
            {
                return;
            }
            PublicationStatus status = ToPublicationStatus(operation.Status);
            if (status == PublicationStatus.Failed && !string.IsNullOrEmpty(operation.ErrorMessage))
            {
                _result.ReportMessage(_project.Name, operation.ErrorMessage, MessageLevel.Error);
            }
            SetStatus(status, operation.PercentComplete, operation.CurrentOperationDescription);
            if (IsFinished)
            {
                _project.Save();
            }
        }

        /// <summary>
        /// Stops the publication: an upload stops at its next progress report, a scheduled publication is cancelled
        /// on the server.
        /// </summary>
        public void Cancel()
        {
            _cancelRequested = true;
            if (Status != PublicationStatus.Uploading && Status != PublicationStatus.Unpublished && Status != PublicationStatus.NotStarted && !IsFinished)
            {
                CommuteClient.InitiateCancelPublishProjectPackage(_project.Guid);
                SetStatus(PublicationStatus.Canceling, PercentComplete, CurrentOperationDescription);
            }
        }

        /// <summary>
        /// Makes the project a local project again, as before it was prepared for publication.
        /// </summary>
        public void Rollback()
        {
            ForgetServer();
            SetStatus(PublicationStatus.Unpublished, 0, null);
            _project.Save();
        }

        /// <summary>
        /// The project was taken off the server: it is a local project that can be published again.
        /// </summary>
        public void MarkAsUnpublished()
        {
            ForgetServer();
            SetStatus(PublicationStatus.Unpublished, 0, null);
            _project.Save();
        }

        /// <summary>
        /// The project was opened from its server (its package holds the server's state of the given time): it is
        /// published there, in the organization.
        /// </summary>
        internal void Opened(ICommuteClientFactory commuteClientFactory, Uri serverUri, string organizationPath, DateTime? packageTimeStamp)
        {
            _commuteClientFactory = commuteClientFactory;
            Settings.ServerUri.Value = serverUri.AbsoluteUri;
            Settings.UnqualifiedServerUri.Value = commuteClientFactory.GetUnqualifiedServerUri(serverUri).AbsoluteUri;
            Settings.OrganizationPath.Value = organizationPath;
            Settings.LatestPackageTimeStamp.Value = packageTimeStamp ?? DateTime.MinValue;
            SetStatus(PublicationStatus.Published, 100, null);
            _project.Save();
        }

        /// <summary>
        /// Brings the published project up to the latest package its server has of it: its project file and files,
        /// except the files checked out to the user, whose local changes stay. Tells whether a package came.
        /// </summary>
        public bool Synchronize()
        {
            if (!IsPublished)
            {
                return false;
            }
            DateTime latest = Settings.LatestPackageTimeStamp.Value;
            ICommuteClient client = CommuteClient;
            SynchronizationPackageInfo info = client.HasNewSynchronizationPackage(_project.Guid, latest);
            if (info == null || info.Validity != ServerProjectValidity.Published || info.NewPackageTimeStamp == null || info.NewPackageTimeStamp <= latest)
            {
                return false;
            }
            string folder = _project.ProjectsProviderImpl.CreateTemporaryFolder();
            string packageFilePath = Path.Combine(folder, _project.Guid.ToString("N") + FileTypes.ProjectPackageFileExtension);
            using (Stream stream = File.Create(packageFilePath))
            {
                info = client.DownloadSynchronizationPackage(_project.Guid, stream, latest, null);
            }
            if (info == null)
            {
                return false;
            }
            string root = Path.Combine(folder, "package");
            string packageProjectFilePath = PackageArchive.Extract(packageFilePath, root);
            HashSet<string> checkedOutToMe = new HashSet<string>(_project.AllFiles().Where(f => f.CheckedOutToMe && f.LocalFilePath != null)
                .Select(f => Path.GetFullPath(f.LocalFilePath)), StringComparer.OrdinalIgnoreCase);
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string target = file == packageProjectFilePath ? _project.ProjectFilePath
                    : Path.Combine(_project.LocalDataFolder, file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar));
                if (!checkedOutToMe.Contains(Path.GetFullPath(target)))
                {
                    Util.CopyFile(file, target);
                }
            }

            // The server's project file knows nothing of this machine's publication: it is kept.
            string serverUri = Settings.ServerUri.Value, unqualifiedServerUri = Settings.UnqualifiedServerUri.Value, organizationPath = Settings.OrganizationPath.Value;
            string serverUserName = ServerUserName, originalServerUserName = OriginalServerUserName, originalServerUserType = OriginalServerUserType;
            PublicationStatus status = Settings.PublicationStatus.Value;
            _project.ForceReload();
            Settings.ServerUri.Value = serverUri;
            Settings.UnqualifiedServerUri.Value = unqualifiedServerUri;
            Settings.OrganizationPath.Value = organizationPath;
            Settings.ServerUserName.Value = serverUserName;
            Settings.OriginalServerUserName.Value = originalServerUserName;
            Settings.OriginalServerUserType.Value = originalServerUserType;
            Settings.PublicationStatus.Value = status;
            Settings.LatestPackageTimeStamp.Value = info.NewPackageTimeStamp ?? latest;
            _project.Save();
            return true;
        }

        private ICommuteClient CommuteClient
        {
            get
            {
                // A publication prepared in this session knows its server's commute clients; else the provider's
                // (which the program's server project service hands it) reach the server.
                ICommuteClientFactory factory = _commuteClientFactory ?? _project.ProjectsProviderImpl.CommuteClientFactory;
                if (factory == null)
                {
                    throw new ProjectApiException(string.Format(ErrorMessages.Project_OperationNotAvailable, "PreparePublishProjectOperation"));
                }
                return factory.CreateCommuteClient(ServerUri, false);
            }
        }

        private void ForgetServer()
        {
            Settings.ServerUri.Reset();
            Settings.UnqualifiedServerUri.Reset();
            Settings.OrganizationPath.Reset();
        }

        private void WritePackage(string packageFilePath)
        {
            IEnumerable<string> files = _project.AllFiles().Where(f => f.LatestXmlFileVersion != null).Select(f => f.LatestXmlFileVersion.PhysicalPath)
                .Where(p => !string.IsNullOrEmpty(p) && !Path.IsPathRooted(p) && File.Exists(_project.MakeAbsolutePath(p)));
            PackageArchive.Write(packageFilePath, _project.ProjectFilePath, _project.LocalDataFolder, files.ToList());
        }

        private void OnUploadProgress(object sender, ProgressEventArgs e)
        {
            SetStatus(PublicationStatus.Uploading, e.PercentComplete, e.CurrentOperationDescription);
            e.Cancel = _cancelRequested;
        }

        private void SetStatus(PublicationStatus status, int percentComplete, string description)
        {
            Settings.PublicationStatus.Value = status;
            PercentComplete = percentComplete;
            CurrentOperationDescription = description;
            Progress?.Invoke(this, new PublicationStatusEventArgs(status));
        }

        private static PublicationStatus ToPublicationStatus(AsyncServerOperationStatus status)
        {
            switch (status)
            {
                case AsyncServerOperationStatus.NotStarted:
                    return PublicationStatus.Scheduled;
                case AsyncServerOperationStatus.InProgress:
                    return PublicationStatus.Uploading;
                case AsyncServerOperationStatus.Validating:
                case AsyncServerOperationStatus.Processing:
                    return PublicationStatus.Publishing;
                case AsyncServerOperationStatus.Cancelling:
                    return PublicationStatus.Canceling;
                case AsyncServerOperationStatus.Cancelled:
                    // The server dropped the package: the publication is rolled back.
                    return PublicationStatus.RolledBack;
                case AsyncServerOperationStatus.Failed:
                    return PublicationStatus.Failed;
                default:
                    return PublicationStatus.Succeeded;
            }
        }

        private static Uri ToUri(string value)
        {
            return string.IsNullOrEmpty(value) ? null : new Uri(value);
        }

        private static ExecutionResult NewResult()
        {
            return new ExecutionResult(new Xml.ExecutionResult());
        }
    }
}
