using Garletor.ProjectApi.Implementation.Xml;
using System;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Represents a Server connection profile.
    /// </summary>
    /// <remarks>
    /// The server connection profile is used when a service needs to communicate with a TM server.
    /// </remarks>
    public class ServerConnectionProfile : IServerConnectionProfile
    {
        /// <summary>
        /// Only one of these three owner fields is set, depending on which constructor was used;
        /// OnPropertyChanged uses whichever one is set to decide where to save.
        /// </summary>
        RemoteServer _remoteServer;
        TranslationMemoryServer _tmServer;
        TermbaseServer _tbServer;
        Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile _xmlServerConnectionProfile;

        internal ServerConnectionProfile(RemoteServer remoteServer, Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile xmlServerConnectionProfile)
        {
            _remoteServer = remoteServer;
            this._xmlServerConnectionProfile = xmlServerConnectionProfile;
           
        }
        internal ServerConnectionProfile(TermbaseServer server, Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile xmlServerConnectionProfile)
        {
            _tbServer = server;
            this._xmlServerConnectionProfile = xmlServerConnectionProfile;
           
        }

        internal ServerConnectionProfile(TranslationMemoryServer tmServer, Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile xmlServerConnectionProfile)
        {
            _tmServer = tmServer;
            this._xmlServerConnectionProfile = xmlServerConnectionProfile;
            
        }

        /// <summary>
        /// Gets the guid of the server connection profile.
        /// </summary>
        /// <value>The guid of the server connection profile.</value>
        public System.Guid Guid
        {
            get { return _xmlServerConnectionProfile.Guid; }
        }

        /// <summary>
        /// Gets or sets the name of the server connection profile.
        /// </summary>
        /// <value> the name of the server connection profile.</value>
        public string Name
        {
            get { return _xmlServerConnectionProfile.Name; }
            set { 
                _xmlServerConnectionProfile.Name = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the server type of the server connection profile.
        /// </summary>
        /// <value>The server type.</value>
        public ServerType Type
        {
            // Every setter below writes to the XML straight away and then calls OnPropertyChanged.
            get { return EnumConvert.ConvertServerType(_xmlServerConnectionProfile.Type); }
            set { 
                _xmlServerConnectionProfile.Type = EnumConvert.ConvertServerType(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the TM server of the server connection profile.
        /// </summary>
        /// <value>The TM server.</value>
        public string Server
        {
            get { return _xmlServerConnectionProfile.Server; }
            set { 
                _xmlServerConnectionProfile.Server = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the port number of the server connection profile.
        /// </summary>
        /// <value>The port number.</value>
        /// <remarks>
        /// The port number should always be defined when communicating with a remote TM server but will not be used when communicating with a local TM server.
        /// </remarks>
        public int Port
        {
            get { return _xmlServerConnectionProfile.Port; }
            set { 
                _xmlServerConnectionProfile.Port = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if communicate with the TM server through a secure connection, based on the SSL v3 protocol when communicating with a remote TM server.
        /// </summary>
        /// <value><c>true</c> if communicating with the TM server takes place over an SSL v3 (HTTPS) secure protocol; <c>false</c> if not.</value>
        /// <remarks>
        /// Note: A value set to <c>false</c> will always be used when communicating with a local TM server.
        /// </remarks>
        public bool UseSecureConnection
        {
            get { return _xmlServerConnectionProfile.UseSecureConnection; }
            set { 
                _xmlServerConnectionProfile.UseSecureConnection = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns the server connection profile name together with the Server.
        /// </summary>
        /// <returns>Name ( server).</returns>
        public override string ToString()
        {
            return Name + " (" + Server + ")";
        }

        /// <summary>
        /// A change is saved only for the application's own TM or termbase server, or for any
        /// remote server. Profiles belonging to other TM or termbase servers are changed in memory
        /// only and are not saved here.
        /// </summary>
        private void OnPropertyChanged()
        {
            if (_tmServer != null && _tmServer.IsApplicationTmServer)
            {
                _tmServer.Application.Save();
                return;
            }

            if (_remoteServer != null)
            {
                _remoteServer.ApplicationImpl.Save();
                return;
            }

            if (_tbServer != null && _tbServer.IsApplicationTermbaseServer)
            {
                _tbServer.Application.Save();
                return;
            }
        }
    }
}
