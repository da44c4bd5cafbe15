using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Drarovex.Interop.TMAccess;
using Garletor.ProjectApi.Implementation.Xml;
using Garletor.ProjectApi.Helpers;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Represents a TM (Translation Memory) server in GARLETOR MideLix.
    /// </summary>
    /// <remarks>
    /// A TM server is used to define one or more translation memories which are located on the same machine, or on a network share.
    /// </remarks>
    public class TranslationMemoryServer : AbstractImplementationBase, ITranslationMemoryServer
    {
        #region Fields (5)

        private Application _application;
        private Garletor.ProjectApi.Implementation.Xml.TranslationMemoryServer _xmlTranslationMemoryServer;
        private bool _isApplicationTmServer;
        private List<IServerConnectionProfile> _serverConnectionProfiles;
        private IServerConnectionProfile _defaultServerConnectionProfile;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Builds one wrapper per stored profile and keeps them in the same order as the XML list,
        /// because RemoveServerConnectionProfile removes from both lists at the same index.
        /// </summary>
        internal TranslationMemoryServer(Application application, Garletor.ProjectApi.Implementation.Xml.TranslationMemoryServer xmlTranslationMemoryServer, bool isApplicationTmServer)
            : base(application.Factory)
        {
            _application = application;
            _xmlTranslationMemoryServer = xmlTranslationMemoryServer;
            _isApplicationTmServer = isApplicationTmServer;
            _serverConnectionProfiles = new List<IServerConnectionProfile>();
            ServerConnectionProfile sp;
            foreach (Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile xmlConProfile in _xmlTranslationMemoryServer.ServerConnectionProfiles)
            {
                sp = Factory.CreateServerConnectionProfile(this, xmlConProfile);
                // If no stored profile carries the default GUID, the default stays null, and
                // GetDefaultCredential then throws until a default is set.
                if (sp.Guid == _xmlTranslationMemoryServer.DefaultServerConnectionProfileGuid)
                {
                    _defaultServerConnectionProfile = sp;
                }
                _serverConnectionProfiles.Add(sp);
            }
        }

        #endregion Constructors

        #region Properties (5)

        /// <summary>
        /// Gets or sets the name of the TM server.
        /// </summary>
        /// <value>The name of the TM server.</value>
        public string Name
        {
            get { return _xmlTranslationMemoryServer.Name; }
            set
            {
                _xmlTranslationMemoryServer.Name = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the connection profiles available for the TM server.
        /// </summary>
        /// <value>Represents the connection profiles available for the TM server.</value>
        public IServerConnectionProfile[] ServerConnectionProfiles
        {
            // Returns a copy, so adding or removing items in the returned array does not change
            // the server's profiles.
            get { return _serverConnectionProfiles.ToArray(); 
            }
        }

        /// <summary>
        /// Gets or sets the default Server connection profile for the TM server.
        /// </summary>
        /// <value>The default server connection profile for the TM server.</value>
        /// <remarks>
        /// The default server connection profile specifies which server connection profile to use for communicating with the TM server.
        /// </remarks>
        public IServerConnectionProfile DefaultServerConnectionProfile
        {
            get
            { 
                return _defaultServerConnectionProfile;
            }
            set
            {
                int index;
                // Only a profile already in this server's list may become the default; it is
                // matched by GUID, not by reference. A null value throws a NullReferenceException
                // here, before anything is changed.
                if (GetServerConnectionProfile(value.Guid, out index) == null)
                {
                    throw new ProjectApiException(ErrorMessages.ServerConnectionProfile_DefaultShouldBeInList);
                }

                _defaultServerConnectionProfile = value;
                // The GUID is written to the XML so the choice survives a save and reload;
                // OnPropertyChanged then saves the application.
                _xmlTranslationMemoryServer.DefaultServerConnectionProfileGuid = _defaultServerConnectionProfile.Guid;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets an URI which represents the default connection profile.
        /// </summary> 
        /// <returns>An URI which represents the default connection profile.</returns>
        /// <example>
        /// <code>tm://server:port/path/to/server</code>
        /// </example>
        /// <remarks>
        /// The connection URI is always complete. It is constructed in a following manner:
        /// <para>
        /// For local servers: tm://server/path/to/server.
        /// </para>
        /// <para>
        /// i.e. tm://c:/drarovex_2011/TMs
        /// </para>
        /// <para>
        /// For network servers: tm://server:port/path/to/server. 
        /// </para>
        /// <para>
        /// Note: If the server uses the HTTPS secure protocol then port number of the HTTPS protocol is used.
        /// </para>
        /// </remarks>
        public Uri GetDefaultConnectionUri()
        {
            // The credential is fetched first, so a missing default profile throws
            // ProjectApiException before the profile is dereferenced.
            Credential credential = GetDefaultCredential();
            IServerConnectionProfile serverConnectionProfile = DefaultServerConnectionProfile;
            if (serverConnectionProfile.Type == ServerType.Local)
            {
                string cr = "";
                if (credential.AuthenticationMode == Xml.AuthenticationMode.Basic)
                {
                    cr = String.Format("{0}:{1}@", credential.Username, credential.Password);
                }

                return new Uri(String.Format("tm://{0}{1}", cr, serverConnectionProfile.Server));
            }
            else
            {
                return new Uri(String.Format("tm://{0}:{1}@{2}://{3}:{4}", credential.Username, credential.Password, serverConnectionProfile.UseSecureConnection ? "https" : "http", serverConnectionProfile.Server, serverConnectionProfile.Port));
            }
        }

        /// <summary>
        /// Gets the translation memories which are available at the TM server.
        /// </summary>
        /// <value>The translation memories which are available on the TM server.</value>
        public IPhysicalTranslationMemory[] TranslationMemories
        {
            get
            {
                List<IPhysicalTranslationMemory> physicalTranslationMemories = new List<IPhysicalTranslationMemory>();
                TmBrowser tmBrowser = null;
                try
                {
                    try
                    {
                        tmBrowser = new TmBrowser();
                        Credential credential = GetDefaultCredential();
                        string connectionUri = DefaultServerConnectionProfile.Type == ServerType.Local ?
                                                DefaultServerConnectionProfile.Server : (DefaultServerConnectionProfile.UseSecureConnection ?
                                                    "https://" : "http://") + DefaultServerConnectionProfile.Server + ":" + DefaultServerConnectionProfile.Port;
                        TmDescriptors tmDescriptors = tmBrowser.GetTMs(connectionUri, credential.Username, credential.Password);
                        foreach (TmDescriptor tmDescriptor in tmDescriptors)
                        {
                            // SourceLanguage is read as a numeric LCID string; Convert.ToInt32
                            // throws FormatException on anything else, and that exception is not
                            // caught below.
                            Language sourceLanguage = new Language(Convert.ToInt32(tmDescriptor.SourceLanguage));
                            // tmDescriptor.TargetLanguages returns a string concatenated with ','
                            string targetLanguages = tmDescriptor.TargetLanguages;
                            string[] targetLanguage = targetLanguages.Split(',');
                            // Only the first entry of the comma-separated target list is used. For
                            // example, "1031,1036" gives LCID 1031.
                            Language targetLanguagee = new Language(Convert.ToInt32(targetLanguage[0]));
                            physicalTranslationMemories.Add(Factory.CreatePhysicalTranslationMemory(Application, this, tmDescriptor.Name, sourceLanguage, targetLanguagee, tmDescriptor.Container, tmDescriptor.DatabaseServer));
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        // A COM failure is turned into a ProjectApiException. On a logon failure
                        // the stored credential is reset first, so the next call asks for
                        // credentials again instead of reusing the rejected ones.
                        ProjectApiException ex = TranslationMemoryHelper.GetTranslationMemoryException(e); 
                        if (ex is LogonFailedException)
                        {
                            Application.CredentialProvider.ResetCredential(this);
                        }
                        throw ex;
                    }
                }
                finally
                {
                    if (tmBrowser != null)
                    {
                        // The COM browser object is released on every path, including when a COM
                        // exception is rethrown.
                        ComHelper.ReleaseComObject(tmBrowser);
                    }
                }

                return physicalTranslationMemories.ToArray();
            }
        }

        #endregion Properties

        /// <summary>
        /// Adds a server connection profile for use with the TM server.
        /// </summary>
        /// <param name="name">The name of the server connection profile.</param>
        /// <param name="serverType">The server type for the server connection profile.</param>
        /// <param name="server">The TM server.</param>
        /// <param name="port">The port number to use for communicating with the TM server.</param>
        /// <param name="useSecureConnection">Value that determines whether or not to use a secure connection based on HTTPS when communicating with the TM server.</param>
        /// <returns>An object representing the server connection profile</returns>
        public IServerConnectionProfile AddServerConnectionProfile(string name, ServerType serverType, string server, int port, bool useSecureConnection)
        {
            Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile xmlServerConProfile = new Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile();
            // Gives the profile a fresh GUID, which GetServerConnectionProfile and the default
            // setting use to identify it.
            xmlServerConProfile.AssignNewGuid();
            xmlServerConProfile.Name = name;
            xmlServerConProfile.Type = EnumConvert.ConvertServerType(serverType);
            xmlServerConProfile.Server = server;
            xmlServerConProfile.Port = port;
            xmlServerConProfile.UseSecureConnection = useSecureConnection;
            // The XML list and the wrapper list get the profile at the same position, which keeps
            // their indexes aligned.
            _xmlTranslationMemoryServer.ServerConnectionProfiles.Add(xmlServerConProfile);
            // This saves the application before the wrapper list is updated.
            OnPropertyChanged();
            ServerConnectionProfile rsp = Factory.CreateServerConnectionProfile(this, xmlServerConProfile);
            
            _serverConnectionProfiles.Add(rsp);
            return rsp;
        }
        /// <summary>
        /// Removes a server connection profile from the TM server.
        /// </summary>
        /// <param name="profile">The server connection profile to remove.</param>
        /// <remarks>
        /// Removing a server connection profile will also remove the credentials using by the server connection profile (if any).
        /// </remarks>
        public void RemoveServerConnectionProfile(IServerConnectionProfile profile)
        {
            int index;
            IServerConnectionProfile serverConnectionProfile = GetServerConnectionProfile(profile.Guid, out index);
            if (serverConnectionProfile != null)
            {
                // Removing the same index from both lists relies on them being kept in parallel
                // order.
                _serverConnectionProfiles.RemoveAt(index);
                _xmlTranslationMemoryServer.ServerConnectionProfiles.RemoveAt(index);

                if (serverConnectionProfile.Guid == _xmlTranslationMemoryServer.DefaultServerConnectionProfileGuid)
                {
                    // When the default profile is removed, the first remaining profile becomes the
                    // new default. With none left, the default becomes null and Guid.Empty, and
                    // calls that need a credential will throw.
                    if (_serverConnectionProfiles.Count > 0)
                    {
                        _xmlTranslationMemoryServer.DefaultServerConnectionProfileGuid = _serverConnectionProfiles[0].Guid;
                        _defaultServerConnectionProfile = _serverConnectionProfiles[0];
                    }
                    else
                    {
                        _xmlTranslationMemoryServer.DefaultServerConnectionProfileGuid = System.Guid.Empty;
                        _defaultServerConnectionProfile = null;
                    }
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// convert to string
        /// </summary>
        /// <returns>string value of name</returns>
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Every change made through this server saves the whole application, whether or not this
        /// is the application's own TM server.
        /// </summary>
        void OnPropertyChanged()
        {
            _application.Save();
        }

        internal Garletor.ProjectApi.Implementation.Xml.TranslationMemoryServer XmlTranslationMemoryServer
        {
            get { return _xmlTranslationMemoryServer; }
        }

        internal Credential GetDefaultCredential()
        {
            if (DefaultServerConnectionProfile == null)
            {
                throw new ProjectApiException(ErrorMessages.TranslationMemoryServer_CannotGetDefaultCredential);
            }
            return _application.CredentialProvider.GetCredential(this);
        }

        internal IServerConnectionProfile GetServerConnectionProfile(Guid guid, out int index)
        {
            int i = 0;
            index = -1;
            foreach (IServerConnectionProfile rsp in _serverConnectionProfiles)
            {
                if (rsp.Guid == guid)
                {
                    index = i;
                    return rsp;
                }
                i++;
            }
            return null; 
        }

        internal Application Application
        {
            get { return _application; }
        }

        internal bool IsApplicationTmServer
        {
            get { return _isApplicationTmServer; }
        }

        /// <summary>
        /// Replaces the backing XML and rebuilds the wrappers. If no profile matches the new
        /// default GUID, the previous default object is kept.
        /// </summary>
        internal void Update(Garletor.ProjectApi.Implementation.Xml.TranslationMemoryServer xmlTranslationMemoryServer)
        {
            _xmlTranslationMemoryServer = xmlTranslationMemoryServer;
            _serverConnectionProfiles = new List<IServerConnectionProfile>();
            ServerConnectionProfile sp;
            foreach (Garletor.ProjectApi.Implementation.Xml.ServerConnectionProfile xmlConProfile in _xmlTranslationMemoryServer.ServerConnectionProfiles)
            {
                sp = Factory.CreateServerConnectionProfile(this, xmlConProfile);
                if (sp.Guid == _xmlTranslationMemoryServer.DefaultServerConnectionProfileGuid)
                {
                    _defaultServerConnectionProfile = sp;
                }
                _serverConnectionProfiles.Add(sp);
            }
        }

        internal Guid Guid
        {
            get { return _xmlTranslationMemoryServer.Guid; }
        }
    }
}
