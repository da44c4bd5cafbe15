using System;
using System.Collections.Generic;

using Drarovex.Interop.MTTMO2;

using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation
{
	/// <summary>
	/// Class for storing and retrieving search and connection parameters for termbase
	/// servers.
	/// </summary>
	internal class TermbaseServer: AbstractImplementationBase, ITermbaseServer
	{
		private Application _application;
        private Implementation.Xml.TermbaseServer _xmlTermbaseServer;
	    private List<IServerConnectionProfile> _connectionProfiles;
        private IServerConnectionProfile _defaultConnectionProfile;
		private bool _isApplicationTermbaseServer;

		internal TermbaseServer(Application application, Implementation.Xml.TermbaseServer xmlTermbaseServer, bool isApplicationTermbaseServer)
            : base(application.Factory)
		{
			_application = application;
			_xmlTermbaseServer = xmlTermbaseServer;
			_isApplicationTermbaseServer = isApplicationTermbaseServer;
		    _connectionProfiles = new List<IServerConnectionProfile>();

		    // A null XML object marks the local termbase server, which has no profiles.
		    if (_xmlTermbaseServer != null)
		    {
		        // Create connection profiles
                foreach (Implementation.Xml.ServerConnectionProfile xmlProfile in xmlTermbaseServer.Profiles)
		        {
                    ServerConnectionProfile connectionProfile = Factory.CreateServerConnectionProfile(this, xmlProfile);
                    // If no profile matches DefaultProfileGuid, the default stays null, and
                    // reading Credentials or opening the remote repository will then fail.
                    if (connectionProfile.Guid == xmlTermbaseServer.DefaultProfileGuid)
                    {
                        _defaultConnectionProfile = connectionProfile;
                    }
		            _connectionProfiles.Add(connectionProfile);
		        }
            }
		}

		/// <summary>
		/// This constructor builds the local termbase server, which has no XML data and no
		/// connection profiles.
		/// </summary>
		internal TermbaseServer(Application app) : base(app.Factory)
		{
			_application = app;
			_xmlTermbaseServer = null;
            _connectionProfiles = new List<IServerConnectionProfile>();
            _defaultConnectionProfile = null;
		}

        /// <summary>
        /// Get/Set the name of the termbase server. Cannot be set for the local
        /// termbase server, which uses a predefined name.
        /// </summary>
        public string Name
        {
            get 
            {
                // With no XML data this is the local server, so a fixed resource name is returned.
                if (_xmlTermbaseServer == null)
                {
                    return StringResources.Termbases_LocalRepositoryName;
                }
                
                return _xmlTermbaseServer.Name; 
            }
            set 
            {
                if (_xmlTermbaseServer == null)
                {
                    throw new InvalidOperationException("Cannot set the name of the local termbase server.");
                }

                _xmlTermbaseServer.Name = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the information whether the Termbase is local or not.
        /// </summary>
	    public bool IsRemote
	    {
            get { return (_xmlTermbaseServer != null); }
	    }

        /// <summary>
        /// Get/set the default credentials to use when connecting. Actually sets/gets the
        /// username/password for the default connection profile.
        /// </summary>
        public Credential Credentials
        {
            get { return GetDefaultCredential(); }
            set 
            {
                SetDefaultCredential(value);

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Get/set the default server connection profile.
        /// </summary>
        public IServerConnectionProfile DefaultProfile
        {
            get { return _defaultConnectionProfile; }
            set 
            {
                int index;
                // The setter accepts only a profile already in this server's list. A null value
                // throws NullReferenceException, and on the local server writing the XML throws as
                // well.
                if (GetServerConnectionProfile(value.Guid, out index) == null)
                {
                    throw new ProjectApiException(ErrorMessages.ServerConnectionProfile_DefaultShouldBeInList);
                }

                _defaultConnectionProfile = value;

                _xmlTermbaseServer.DefaultProfileGuid = DefaultProfile.Guid;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the server connection profiles.
        /// </summary>
        public IServerConnectionProfile[] Profiles
        {
            get { return _connectionProfiles.ToArray(); }
        }
        
		/// <summary>
		/// Gets the list of termbases on this server.
		/// </summary>
		public ITermbase[] Termbases
        {
            get
            {
				// The repository is disconnected in finally even if wrapping a termbase throws;
				// the returned Termbase objects must not rely on that connection staying open.
				TermbaseRepository repository = null;
                try
                {
					repository = OpenRepository();

					List<ITermbase> termbases = new List<ITermbase>();
					foreach (Drarovex.Interop.MTTMO2.ITermbase mtTermbase in repository.Termbases)
					{
						ITermbase termbase = new Termbase(_application, mtTermbase, this);
						termbases.Add(termbase);
					}

					return termbases.ToArray();
				}
				finally
				{
					if (repository != null && repository.IsConnected)
					{
						repository.Disconnect();
					}
				}
			}
        }

		/// <summary>
		/// Gets the application object.
		/// </summary>
		internal Application Application
		{
			get { return _application; }
		}

        /// <summary>
        /// If <code>true</code> then the termbase server is the global local termbase server.
        /// </summary>
        internal bool IsApplicationTermbaseServer
        {
            get { return _isApplicationTermbaseServer; }
        }
		
		/// <summary>
		/// Open a repository for this termbase server. If the server is the local termbase
		/// server then the local repository is opened. Otherwise a connection to the remote
		/// server is opened using the specified user name and password.
		/// </summary>
		internal TermbaseRepository OpenRepository()
        {
			if (_xmlTermbaseServer != null)
			{
				// Remote server
				try
				{
					return OpenRemoteRepository();
				}
				catch (System.Runtime.InteropServices.COMException comException)
				{
                    ProjectApiException exception = new ProjectApiException(GetErrorMessage(comException), comException);
					
					// On a logon failure the stored credential is reset, so the next attempt asks
					// for credentials again instead of reusing the rejected ones.
					if (IsLogonFailedException(comException))
					{
						_application.CredentialProvider.ResetCredential(this);
					}

					throw exception;
				}
			}
			else
			{
				// Local server
                return OpenLocalRepository();
            }
		}

		/// <summary>
		/// Gets the error message from the given exception. If no message is available,
		/// tries to find one from the known error codes.
		/// </summary>
		private string GetErrorMessage(System.Runtime.InteropServices.COMException comException)
		{
			// The COM message is preferred; the error code is used only when that message is
			// empty.
			if (!string.IsNullOrEmpty(comException.Message))
			{
				return comException.Message;
			}
            else if (comException.ErrorCode == unchecked((int)0x800706BA))
			{
				return StringResources.TermbaseServer_Error_RPCServerNotAvailable;
			}

			return string.Format(StringResources.TermbaseServer_Error_UnknownError, comException.ErrorCode);
		}

		/// <summary>
		/// Checks whether the given exception indicates a COM error while logging in
		/// to a remote repository using incorrect credentials.
		/// </summary>
		private bool IsLogonFailedException(System.Runtime.InteropServices.COMException comException)
		{
            // Only this one COM error code is treated as wrong credentials; other errors keep the
            // stored credential.
            return (comException.ErrorCode == unchecked((int)0x80040257));
		}
		
		private TermbaseRepository OpenLocalRepository()
        {
			Drarovex.Interop.MTTMO2.Application appLayer = 
				new Drarovex.Interop.MTTMO2.ApplicationClass();
			TermbaseRepository repository = appLayer.LocalRepository;  
			// The local repository is connected with empty credentials.
			repository.Connect("", "");
			return repository;
		}

		private TermbaseRepository OpenRemoteRepository()
        {
			return OpenRemoteRepository(DefaultProfile);
		}

		private TermbaseRepository OpenRemoteRepository(IServerConnectionProfile profile)
        {
			Drarovex.Interop.MTTMO2.Application appLayer = 
				new Drarovex.Interop.MTTMO2.ApplicationClass();
			TermbaseRepository repository = appLayer.ServerRepository;  
			repository.Location = profile.Server;
			// EmbeddedTMServer profiles connect over Owin and all other types over DCOM.
			repository.Protocol = (profile.Type == ServerType.EmbeddedTMServer)
                                      ? MtCommunicationType.mtctDefaultOwin
                                      : MtCommunicationType.mtctDefaultDcom;
			// Credentials is read through the default profile; with no default profile,
			// GetDefaultCredential throws before any connection is tried.
			repository.Connect(Credentials.Username, Credentials.Password);
			return repository;
		}
		
		/// <summary>
		/// Test whether a connection can be established with the currently specifed credentials.
		/// </summary>
		/// <returns>True if OK; false if not.</returns>
		public bool TestConnection(IServerConnectionProfile profile)
        {
			TermbaseRepository repository = null;
			try
			{
				// With no profile passed, the current (default) profile is tested.
				repository = OpenRemoteRepository(profile ?? DefaultProfile);
				return repository.IsConnected;
			}
			catch 
			{
				// For now any exception means connection unsuccessfull
				return false;
			}
			finally
			{
				if (repository != null && repository.IsConnected)
				{
					repository.Disconnect();
				}
			}
		}

        public IServerConnectionProfile AddServerConnectionProfile(string name, ServerType serverType, string server)
        {
            if (_xmlTermbaseServer == null)
            {
                throw new InvalidOperationException("Cannot add connection profile to local termbase server.");
            }

            // Note: The port is set to 0, this means that the port number of 
            // the protocol is used.
            Implementation.Xml.ServerConnectionProfile xmlConnectionProfile = new Implementation.Xml.ServerConnectionProfile();
            xmlConnectionProfile.AssignNewGuid();
            xmlConnectionProfile.Name = name;
            xmlConnectionProfile.Type = EnumConvert.ConvertServerType(serverType);
            xmlConnectionProfile.Server = server;
            // A port of 0 means the default port of the protocol is used.
            xmlConnectionProfile.Port = 0;
            xmlConnectionProfile.UseSecureConnection = false;

            _xmlTermbaseServer.Profiles.Add(xmlConnectionProfile);

            // Save runs before the wrapper is added to the in-memory list, so a failing save
            // leaves the XML and the list out of step.
            OnPropertyChanged();

            ServerConnectionProfile connectionProfile = Factory.CreateServerConnectionProfile(this, xmlConnectionProfile);
            _connectionProfiles.Add(connectionProfile);

            return connectionProfile;
        }

        public void RemoveServerConnectionProfile(IServerConnectionProfile profile)
        {
            int index;
            IServerConnectionProfile connectionProfile = GetServerConnectionProfile(profile.Guid, out index);
            if (connectionProfile != null)
            {
                _connectionProfiles.RemoveAt(index);
                // Both lists are removed at the same index, which holds only while
                // _connectionProfiles and the XML Profiles are in the same order.
                _xmlTermbaseServer.Profiles.RemoveAt(index);

                // Default profile has been removed
                if (connectionProfile.Guid == _xmlTermbaseServer.DefaultProfileGuid)
                {
                    if (_connectionProfiles.Count > 0)
                    {
                        // When the default profile is removed, the first remaining profile becomes
                        // the default, or none if the list is now empty.
                        _xmlTermbaseServer.DefaultProfileGuid = _connectionProfiles[0].Guid;
                        _defaultConnectionProfile = _connectionProfiles[0];
                    }
                    else
                    {
                        _xmlTermbaseServer.DefaultProfileGuid = Guid.Empty;
                        _defaultConnectionProfile = null;
                    }
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The credential is looked up by server through the credential provider, not stored on the
        /// profile, but a default profile is still required.
        /// </summary>
        internal Credential GetDefaultCredential()
        {
            if (DefaultProfile == null)
            {
                throw new ProjectApiException(ErrorMessages.TranslationMemoryServer_CannotGetDefaultCredential);
            }

            return _application.CredentialProvider.GetCredential(this);
        }

        internal void SetDefaultCredential(Credential value)
        {
            if (DefaultProfile == null)
            {
                throw new ProjectApiException(ErrorMessages.TranslationMemoryServer_CannotGetDefaultCredential);
            }

            _application.CredentialProvider.SetCredential(this, value);
        }

        internal IServerConnectionProfile GetServerConnectionProfile(Guid guid, out int index)
        {
            // The index is -1 when no profile matches.
            index = -1;

            int i = 0;
            foreach (IServerConnectionProfile profile in _connectionProfiles)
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

        private void OnPropertyChanged()
        {
            // Every change is persisted at once by saving the whole application.
            _application.Save();
        }

        /// <summary>
		/// Updates the termbase server with the specified project objects xml data.
		/// </summary>
		/// <param name="xmlTermbaseServer">the xml data used for update (never <code>null</code>).</param>
		internal void Update(Implementation.Xml.TermbaseServer xmlTermbaseServer)
		{
			_xmlTermbaseServer = xmlTermbaseServer;

            // The default is set only when a match is found, so a stale default from before the
            // update can survive if the new data names an unknown Guid.
            _connectionProfiles = new List<IServerConnectionProfile>();

            foreach (Implementation.Xml.ServerConnectionProfile xmlProfile in _xmlTermbaseServer.Profiles)
            {
                ServerConnectionProfile connectionProfile = Factory.CreateServerConnectionProfile(this, xmlProfile);
                if (connectionProfile.Guid == _xmlTermbaseServer.DefaultProfileGuid)
                {
                    _defaultConnectionProfile = connectionProfile;
                }
                _connectionProfiles.Add(connectionProfile);
            }
		}

		/// <summary>
		/// Gets the xml data object for the termbase server.
		/// </summary>
		internal Implementation.Xml.TermbaseServer XmlTermbaseServer
		{
			get { return _xmlTermbaseServer; }
		}

		/// <summary>
		/// Gets the guid of the termbase server.
		/// </summary>
		internal Guid Guid
        {
			get
            {
				if (_xmlTermbaseServer == null)
                {
					// The local server has no XML data and is identified by Guid.Empty.
					return Guid.Empty;
				}
                return _xmlTermbaseServer.Guid;
			}
		}
    }
}
