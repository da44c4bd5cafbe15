/*
 * Keeps proxy settings in two places at once: an Xml.ConnectionOptions object that is saved with
 * the application, and the remoting channel element of an external program's config file, found
 * through a registry key. The constructor can optionally pull the file's values into the XML
 * object. Every property setter writes into the XML object and then calls OnChanged, which saves
 * the application and rewrites or deletes the file. The file's existence is the proxy on/off
 * switch: writing with the proxy off deletes it, and reading treats any existing file as proxy on.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.IO;
using Microsoft.Win32;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Configuration.ConnectionOptions class implementation. This class provides features for information of network connection that 
    /// Drarovex 2007 requires in various situations
    /// </summary>
    public class ConnectionOptions : AbstractImplementationBase, IConnectionOptions
    {
        #region Private members

        /// <summary>
        /// Owner of the settings; its Save is called after every property change.
        /// </summary>
        private Application _application;

        /// <summary>
        /// Backing store for all three properties; the *Specified flags are set beside the values
        /// so they count as present when this object is serialized.
        /// </summary>
        private Xml.ConnectionOptions _xmlConnectionOptions;

        /// <summary>
        /// Cached config file path; null until WorkbenchConfigFilePath first reads the registry.
        /// </summary>
        private string _lazyWorkbenchConfigFilePath;

        #endregion

        #region Public interface

        /// <summary>
        /// Construct a ConnectionOptions object from a ProjectApiImplemetation.Configuration.ConnectionOptions object
        /// </summary>
        public ConnectionOptions(Application application, Xml.ConnectionOptions xmlConnectionOptions, bool readSettingsFromConfig)
            : base(application.Factory)
        {
            _application = application;
            _xmlConnectionOptions = xmlConnectionOptions;
            // When true, the file's current state overwrites whatever the passed XML object held,
            // and nothing is saved at this point.
            if (readSettingsFromConfig)
            {
                this.ReadSettingsFromConfig();
            }
        }

        /// <summary>
        /// Gets or sets whether a proxy server should be used
        /// </summary>
        public bool UseProxyServer
        {
            get
            {
                return _xmlConnectionOptions.UseProxyServer;
            }
            set
            {
                _xmlConnectionOptions.UseProxyServer = value;
                // Marking the value as specified keeps an explicit false distinct from an unset
                // value.
                _xmlConnectionOptions.UseProxyServerSpecified = true;
                this.OnChanged();
            }
        }

        /// <summary>
        /// Gets the network address (IP/DNS) of proxy server
        /// </summary>
        public string ProxyServerAddress
        {
            get { return _xmlConnectionOptions.ProxyServerAddress; }
            set
            {
                _xmlConnectionOptions.ProxyServerAddress = value;
                this.OnChanged();
            }
        }

        /// <summary>
        /// Gets the network port of proxy server
        /// </summary>
        public int ProxyServerPort
        {
            get { return _xmlConnectionOptions.ProxyServerPort; }
            set 
            {
                _xmlConnectionOptions.ProxyServerPort = value;
                _xmlConnectionOptions.ProxyServerPortSpecified = true;
                this.OnChanged();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Persists both stores after a setter changes a value: first the application, then the
        /// config file through WriteSettingsToConfig.
        /// </summary>
        private void OnChanged()
        {
            _application.Save();
            this.WriteSettingsToConfig();
        }

        private void ReadSettingsFromConfig()
        {
            // An existing file is read as proxy on; a missing file resets the values to off, a
            // null address and port 0.
            if (File.Exists(this.WorkbenchConfigFilePath))
            {
                XmlElement channelElement;
                this.OpenWorkbenchConfigFile(out channelElement);
                // GetAttribute gives an empty string for a missing attribute, and Convert.ToInt32
                // throws FormatException on an empty string, so the file must carry a numeric
                // proxyPort.
                string proxyserver = channelElement.GetAttribute("proxyName");
                string proxyport = channelElement.GetAttribute("proxyPort");
                _xmlConnectionOptions.UseProxyServer = true;
                _xmlConnectionOptions.UseProxyServerSpecified = true;
                _xmlConnectionOptions.ProxyServerAddress = proxyserver;
                _xmlConnectionOptions.ProxyServerPort = Convert.ToInt32(proxyport);
                _xmlConnectionOptions.ProxyServerPortSpecified = true;
            }
            else
            {
                _xmlConnectionOptions.UseProxyServer = false;
                _xmlConnectionOptions.UseProxyServerSpecified = true;
                _xmlConnectionOptions.ProxyServerAddress = null;
                _xmlConnectionOptions.ProxyServerPort = 0;
                _xmlConnectionOptions.ProxyServerPortSpecified = true;
            }
        }

        private void WriteSettingsToConfig()
        {
            // With the proxy on, the file is created from the embedded template if it is missing,
            // then the address and port are stamped into the channel element and the file is
            // saved.
            if (this.UseProxyServer)
            {
                if (!File.Exists(this.WorkbenchConfigFilePath))
                {
                    this.DeployWorkbenchConfigFile();
                }
                XmlElement channelElement;
                XmlDocument doc = this.OpenWorkbenchConfigFile(out channelElement);
                // If the file has no channel element, the document is saved back unchanged.
                if (channelElement != null)
                {
                    channelElement.SetAttribute("proxyName", this.UseProxyServer ? this.ProxyServerAddress : String.Empty);
                    channelElement.SetAttribute("proxyPort", this.UseProxyServer ? this.ProxyServerPort.ToString() : String.Empty);
                }
                string configFilePath = this.WorkbenchConfigFilePath;
                doc.Save(configFilePath);
            }
            else
            {
                // With the proxy off, the file is removed, and ReadSettingsFromConfig later reads
                // that absence as proxy off.
                if (File.Exists(this.WorkbenchConfigFilePath))
                {
                    File.Delete(this.WorkbenchConfigFilePath);
                }
            }
        }

        private XmlDocument OpenWorkbenchConfigFile(out XmlElement channelElement)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(this.WorkbenchConfigFilePath);
            // Absolute XPath to the remoting channel; the out value is null when the file has no
            // such element.
            channelElement = (XmlElement)doc.SelectSingleNode("/configuration/system.runtime.remoting/application/channels/channel");
            return doc;
        }

        private string WorkbenchConfigFilePath 
        {
            get
            {
                // The lock makes the registry lookup run at most once even with concurrent
                // callers. The path is the InstallDir value joined with a fixed relative file
                // name.
                lock (this)
                {
                    if (_lazyWorkbenchConfigFilePath == null)
                    {
                        RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\DRAROVEX\Translation Tools\8.0");
                        string registryValue = registryKey.GetValue("InstallDir").ToString();
                        registryKey.Close();                    
                        _lazyWorkbenchConfigFilePath = Path.Combine(registryValue, @"TT\TW4Win.exe.config");
                    }
                }
                return _lazyWorkbenchConfigFilePath;
            }           
        }

        private void DeployWorkbenchConfigFile()
        {
            // Namespace-qualified name of the embedded template; if it does not match,
            // GetManifestResourceStream returns null.
            string resourceName = "Garletor.ProjectApi.Implementation.TW4Win.exe.config";
            using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                // The whole resource is buffered and written to the path; File.Create truncates
                // any file already there.
                byte[] buffer = new byte[resource.Length];
                resource.Read(buffer, 0, buffer.Length);
                using (FileStream fs = File.Create(this.WorkbenchConfigFilePath))
                {
                    fs.Write(buffer, 0, buffer.Length);
                }
            }
        }

        #endregion
    }
}
