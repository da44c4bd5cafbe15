using System.Collections.Generic;
using Garletor.ProjectApi.Implementation.Xml;
using System;
using Garletor.Core.Licensing;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Represents a remote server.
    /// </summary>
    public class RemoteServer : Server, IRemoteServer, IServer
    {
        /// <summary>
        /// The server connection profiles.
        /// </summary>
        private List<ServerConnectionProfile> _serverConnectionProfiles;

        /// <summary>
        /// The default server connection profile.
        /// </summary>
        private ServerConnectionProfile _defaultServerConnectionProfile;

        /// <summary>
        /// The project tracking helper.
        /// </summary>
        private ProjectTrackingHelper _projectTrackingHelper;

        /// <summary>
        /// Indicates whether the server is logged in online.
        /// </summary>
        private bool _isLoggedInOnline;

        /// <summary>
        /// The rights of the current user.
        /// </summary>
        private string[] _rights;

        /// <summary>
        /// The current credentials for this user
        /// </summary>
        private Credential _currentCredential;

        /// <summary>
        /// Initializes a new instance of the RemoteServer class.
        /// </summary>
        /// <param name="application">The internal application object.</param>
        /// <param name="xmlServerListItem">The internal Xml server list item.</param>
        /// <param name="factory">The factory.</param>
        internal RemoteServer(Application application, Garletor.ProjectApi.Implementation.Xml.ServerListItem xmlServerListItem, Factory factory)
            : base(application, xmlServerListItem, factory)
        {
            // Wraps each stored profile. The default is the one whose Guid matches the stored
            // default Guid, and it stays null if none matches.
            _serverConnectionProfiles = new List<ServerConnectionProfile>();

            foreach (Xml.ServerConnectionProfile xmlServerConnectionProfile in XmlServerListItem.ServerInfo.ServerConnectionProfiles)
            {
                ServerConnectionProfile serverConnectionProfile = Factory.CreateServerConnectionProfile(this, xmlServerConnectionProfile);

                if (serverConnectionProfile.Guid == XmlServerListItem.ServerInfo.DefaultServerConnectionProfileGuid)
                {
                    _defaultServerConnectionProfile = serverConnectionProfile;
                }

                _serverConnectionProfiles.Add(serverConnectionProfile);
            }
        }


        /// <summary>
        /// Gets a user with the specified login name. 
        /// Users are not available on a remote server; this method always throws.
        /// </summary>
        /// <param name="loginName">The login name.</param>
        /// <returns>Never returns.</returns>
        public override IUser GetUserByLoginName(string loginName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Gets the freelance users.
        /// </summary>
        /// <value>The freelance users.</value>
        public override IUser[] FreelanceUsers
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Gets the users.
        /// </summary>
        /// <value>The users.</value>
        public override IUser[] Users
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the server is logged into online (mode).
        /// </summary>
        /// <value><c>true</c> if logged in online; otherwise, <c>false</c>.</value>
        public override bool IsLoggedInOnline
        {
            get
            {
                return _isLoggedInOnline;
            }
        }

        /// <summary>
        /// Logs into the server using the specified credentials.
        /// </summary>
        /// <param name="credential">The credentials to use.</param>
        /// <exception cref="ProjectServerException">Thrown when an error occurs logging into the server.</exception>
        public override void Login(Credential credential)
        {
            Login(credential, true);
      
        }

        /// <summary>
        /// Logs into the server using the specified credentials.
        /// </summary>
        /// <param name="credential">The credentials to use.</param>
        /// <param name="addTmServer">Whether or not the TM server should be added.</param>
        /// <exception cref="ProjectServerException">Thrown when an error occurs logging into the server.</exception>
        internal void Login(Credential credential, bool addTmServer)
        {
            // Rights are reset at every login; they are filled in only by an online Basic login.
            _rights = new string[0];
            _currentCredential = credential;

            if (!credential.Offline)
            {
                // The tracking helper is created before _isLoggedInOnline is set, so an exception
                // from it leaves the server marked offline.
                _projectTrackingHelper = new ProjectTrackingHelper(this, credential, addTmServer);
                _isLoggedInOnline = true;

                if (credential.AuthenticationMode == AuthenticationMode.Basic)
                {
                    // Only Basic authentication asks the server for user info and rights; other
                    // modes and offline logins use the current Windows user.
                    Garletor.ProjectApi.Implementation.Xml.User xmlUser = _projectTrackingHelper.GetCurrentUserInfo(credential.Username, out _rights);
                    CurrentXmlUser = CreateOrUpdateUser(xmlUser);
                }
                else
                {
                    CurrentXmlUser = CreateCurrentWindowsUser();
                }
            }
            else
            {
                CurrentXmlUser = CreateCurrentWindowsUser();
            }

            // The base login runs last, after CurrentXmlUser has been set.
            base.Login(credential);
        }

        /// <summary>
        /// Logs out the current user from the server.
        /// </summary>
        /// <exception cref="ProjectServerException">Thrown when an error occurs logging into the server.</exception>
        public override void Logout()
        {
            if (IsLoggedInOnline)
            {
                try
                {
                    // A failed remote logout is only logged, so the local state is still cleared
                    // and the base logout still runs.
                    _projectTrackingHelper.Logout();
                }
                catch (Exception e)
                {
                    Logging.DefaultLog.Error("Failed to log out from server.", e);
                }

                _projectTrackingHelper = null;
            }

            _isLoggedInOnline = false;

            base.Logout();
        }

        /// <summary>
        /// Gets the server connection profiles.
        /// </summary>
        /// <value>The server connection profiles.</value>
        public IServerConnectionProfile[] ServerConnectionProfiles
        {
            get
            {
                return _serverConnectionProfiles.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the default server connection profile.  
        /// </summary>
        /// <value>The default server connection profile.</value>
        /// <exception cref="ProjectApiException">Thrown when the server connection profile is not in ServerConnectionProfiles.</exception>
        public IServerConnectionProfile DefaultServerConnectionProfile
        {
            get
            {
                return _defaultServerConnectionProfile;
            }
            set
            {
                int index;
                // value must already be in ServerConnectionProfiles, matched by Guid; a null value
                // throws NullReferenceException.
                if (GetServerConnectionProfile(value.Guid, out index) == null)
                {
                    throw new ProjectApiException(ErrorMessages.ServerConnectionProfile_DefaultShouldBeInList);
                }

                _defaultServerConnectionProfile = (ServerConnectionProfile)value;
                XmlServerListItem.ServerInfo.DefaultServerConnectionProfileGuid = _defaultServerConnectionProfile.Guid;

                // Each change is saved to the application settings straight away.
                ApplicationImpl.Save();
            }
        }

        /// <summary>
        /// Adds the specified server connection profile to the server.  If this is the only server
        /// connection profile, that will also be the default.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="server">The server.</param>
        /// <param name="port">The port.</param>
        /// <param name="useSecureConnection">if set to <c>true</c> [use secure connection].</param>
        /// <returns>The newly created <see cref="IServerConnectionProfile"/></returns>
        public IServerConnectionProfile AddServerConnectionProfile(string name, string server, int port, bool useSecureConnection)
        {
            // Xml object.
            Xml.ServerConnectionProfile xmlServerConnectionProfile = new Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile();
            // The profile type is always SynergyServer. The Xml entry is added and saved before
            // the wrapper object is created.
            xmlServerConnectionProfile.AssignNewGuid();
            xmlServerConnectionProfile.Name = name;
            xmlServerConnectionProfile.Type = Xml.ServerType.SynergyServer;
            xmlServerConnectionProfile.Server = server;
            xmlServerConnectionProfile.Port = port;
            xmlServerConnectionProfile.UseSecureConnection = useSecureConnection;

            // The only profile becomes the default, as the summary above says; that is set once
            // the wrapper object exists.
            XmlServerListItem.ServerInfo.ServerConnectionProfiles.Add(xmlServerConnectionProfile);
            ApplicationImpl.Save();

            // Implementation object.
            ServerConnectionProfile serverConnectionProfile = Factory.CreateServerConnectionProfile(this, xmlServerConnectionProfile);
            _serverConnectionProfiles.Add(serverConnectionProfile);

            if (_serverConnectionProfiles.Count == 1)
            {
                _defaultServerConnectionProfile = serverConnectionProfile;
                XmlServerListItem.ServerInfo.DefaultServerConnectionProfileGuid = serverConnectionProfile.Guid;
                ApplicationImpl.Save();
            }

            return serverConnectionProfile;
        }

        /// <summary>
        /// Removes the specified server connection profile from the server.
        /// </summary>
        /// <param name="profile">The profile to remove.</param>
        public void RemoveServerConnectionProfile(IServerConnectionProfile profile)
        {
            int index;
            IServerConnectionProfile impl = GetServerConnectionProfile(profile.Guid, out index);

            if (impl != null)
            {
                // The same index is used for both lists because they are built and appended in the
                // same order.
                _serverConnectionProfiles.RemoveAt(index);
                XmlServerListItem.ServerInfo.ServerConnectionProfiles.RemoveAt(index);

                // When the default is removed, the first remaining profile becomes the default;
                // with none left, the default is Guid.Empty and null.
                if (impl.Guid == XmlServerListItem.ServerInfo.DefaultServerConnectionProfileGuid)
                {
                    if (_serverConnectionProfiles.Count > 0)
                    {
                        XmlServerListItem.ServerInfo.DefaultServerConnectionProfileGuid = _serverConnectionProfiles[0].Guid;
                        _defaultServerConnectionProfile = _serverConnectionProfiles[0];
                    }
                    else
                    {
                        XmlServerListItem.ServerInfo.DefaultServerConnectionProfileGuid = Guid.Empty;
                        _defaultServerConnectionProfile = null;
                    }
                }

                ApplicationImpl.Save();
            }
        }

        /// <summary>
        /// Publishes the specified project to the server.
        /// </summary>
        /// <param name="project">The project to publish.</param>
        /// <exception cref="ProjectServerException">Thrown when an error occurs while communicating with the server.</exception>
        /// <exception cref="ReadOnlyException">Thrown when the project has been opened as read-only.</exception>
        /// <exception cref="ArchivedProjectClosedException">Thrown when the project has been archived.</exception>
        /// <exception cref="ProjectNotLoggedInException">Thrown when the user is not logged in to the server.</exception>
        /// <exception cref="ProjectApiException">Thrown when the project's server is not the server.</exception>
        public void PublishProject(IProject project)
        {
            // Reference comparison: only projects belonging to this server instance can be
            // published.
            if (project.Server != this)
            {
                throw new ProjectApiException(ErrorMessages.RemoteServer_CannotPublishProjectFromDifferentServer);
            }

            Project projectImpl = (Project)project;
            projectImpl.Publish();
        }

        /// <summary>
        /// Imports a local project.
        /// </summary>
        /// <param name="projectFilePath">The project file path.</param>
        /// <returns>The imported project.</returns>
        public override IProject ImportProject(string projectFilePath)
        {
            if (!IsLoggedInOnline)
            {
                throw new ProjectApiException(ErrorMessages.RemoteServer_ImportProject_NotLoggedIn);
            }
            else
            {
                // If a project with the same file path is already attached, it is returned instead
                // of being imported again.
                foreach (Project p in ProjectsList)
                {
                    if (Object.Equals(p.ProjectFilePath, projectFilePath))
                    {
                        return p;
                    }
                }

                Project projectImpl = Factory.CreateProject(this, projectFilePath);

                // Archived projects are attached without asking ServerEvents; other projects are
                // attached only if ShouldAttachProject agrees.
                if (projectImpl.ArchivedAt != DateTime.MaxValue || ApplicationImpl.ServerEvents.ShouldAttachProject(projectImpl))
                {
                    if (!ValidateLocalTranslationMemoryPaths(projectImpl))
                    {
                        throw new ProjectApiException(ErrorMessages.AttachProject_Cancelled);
                    }

                    // Unarchive happens before publish, and the project is added to the list only
                    // after publishing succeeds.
                    projectImpl.UnArchive();

                    PublishProject(projectImpl);

                    AddProject(projectImpl);

                    return projectImpl;
                }
                else
                {
                    throw new ProjectApiException(ErrorMessages.AttachProject_Cancelled);
                }

            }
        }

        #region Internal Methods

        /// <summary>
        /// Gets the project tracking helper.
        /// </summary>
        /// <value>The project tracking helper.</value>
        internal ProjectTrackingHelper ProjectTrackingHelper
        {
            get
            {
                return _projectTrackingHelper;
            }
        }

        /// <summary>
        /// Gets the server connection profile with the specified guid.  The index in which the profile was found is returned
        /// in the out parameter.
        /// </summary>
        /// <param name="guid">The guid.</param>
        /// <param name="index">The index found.</param>
        /// <returns>The server connection profile.</returns>
        internal IServerConnectionProfile GetServerConnectionProfile(Guid guid, out int index)
        {
            int i = 0;

            // index stays -1 and the result is null when no profile has the Guid.
            index = -1;

            foreach (IServerConnectionProfile profile in _serverConnectionProfiles)
            {
                if (profile.Guid == guid)
                {
                    index = i;
                    return profile;
                }
                i++;
            }

            return null;
        }

        /// <summary>
        /// Gets the current credential the user has logged on with.
        /// </summary>
        /// <value>The current credential.</value>
        internal Credential CurrentCredential
        {
            get
            {
                return _currentCredential;
            }
        }

        #endregion
    }
}
