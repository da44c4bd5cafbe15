using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel.Configuration;
using System.Web.Configuration;
using log4net;

namespace Garletor.Core.Configuration
{
    /// <summary>
    /// Provides functionality to make it easier to read the client endpoint
    /// configuration.
    /// </summary>
    public class ClientEndpointConfigurationReader
    {
        #region Private Data

        /// <summary>
        /// Refreshed by every Read; stays null when the configuration holds no service model
        /// section group, in which case all indexes are left empty.
        /// </summary>
        private ServiceModelSectionGroup _serviceModelSectionGroup;
        private bool _useWebConfig;
        /// <summary>
        /// Keys are upper-cased contract names; each list keeps endpoints in configuration order,
        /// so the first entry is the one GetEndpoint returns for a contract lookup.
        /// </summary>
        private readonly Dictionary<string, List<ChannelEndpointElement>> _endpointContractIndex =
            new Dictionary<string, List<ChannelEndpointElement>>(10);
        /// <summary>
        /// Keys are upper-cased endpoint names, so lookups ignore case; two names differing only in
        /// case make Read throw on the second one.
        /// </summary>
        private readonly Dictionary<string, ChannelEndpointElement> _endpointNameIndex=
            new Dictionary<string, ChannelEndpointElement>(10);
        /// <summary>
        /// Keyed by the exact Uri with no case folding; two endpoints sharing an address make Read
        /// throw on the second one.
        /// </summary>
        private readonly Dictionary<Uri, ChannelEndpointElement> _endpointAddressIndex=
            new Dictionary<Uri, ChannelEndpointElement>(10);
        /// <summary>
        /// Guards all three indexes together so a reader never sees them half rebuilt by Read.
        /// </summary>
        private readonly object _cacheLock= new object();
        private readonly ILog _logger=LogManager.GetLogger(typeof(ClientEndpointConfigurationReader));

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClientEndpointConfigurationReader()
        {
            // Picks the web configuration path only when the AppDomain's configuration file name
            // ends in web.config, compared case-insensitively.
            _useWebConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile.EndsWith("web.config",
                                                                                               StringComparison.OrdinalIgnoreCase);
            // The indexes are filled at construction, so a missing or malformed section surfaces
            // here rather than on first lookup.
            Read();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Indicates whether the class is using the default configuration managers
        /// based on the current application type (web or windows-based). Set it to 
        /// true to force using the web application configuration manager.
        /// </summary>
        public bool UseWebConfigurationManager
        {
            get { return _useWebConfig; }
            // Changing this does not reload anything; call Read afterwards for the new setting to
            // take effect.
            set { _useWebConfig = value; }
        }

        /// <summary>
        /// Reads the client endpoint configuration in either the app.config or
        /// web.config.
        /// </summary>
        public void Read()
        {
            lock(_cacheLock)
            {
                // The indexes are cleared only when the name index has entries; every entry added
                // to the other two indexes is also added to it, so it serves as the check for all
                // three.
                if (_endpointNameIndex.Count>0)
                {
                    _endpointContractIndex.Clear();
                    _endpointNameIndex.Clear();
                    _endpointAddressIndex.Clear();
                }
                if (_useWebConfig)
                {
                    // use the web configuration manager
                    // to get the service configuration for this platform
                    // it will automatically resolve the local web.config....
                    System.Configuration.Configuration hwc = WebConfigurationManager.OpenWebConfiguration("/PlatformServices");
                    // Falls back to the site root configuration when the /PlatformServices virtual
                    // path has no configuration file of its own.
                    if (!hwc.HasFile)
                    {
                        // we return the root web.config...
                        hwc = WebConfigurationManager.OpenWebConfiguration("/");
                    }
                    _serviceModelSectionGroup = ServiceModelSectionGroup.GetSectionGroup(hwc);
                }
                else
                {
                    // use the standard configuration manager
                    _serviceModelSectionGroup =
                        ServiceModelSectionGroup.GetSectionGroup(
                            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
                }
                if (_serviceModelSectionGroup == null)
                {
                    // warn no services configuration section was found...
                    _logger.WarnFormat(Strings.WarnServiceModelSectionNotFound,
                                       AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                    // Leaves the indexes empty rather than throwing, so every lookup afterwards
                    // returns null or an empty array.
                    return;
                }
                foreach (ChannelEndpointElement channelEndpointElement in _serviceModelSectionGroup.Client.Endpoints)
                {
                    // Unnamed endpoints are skipped entirely, so they appear in none of the three
                    // indexes, not even by contract or address.
                    if (string.IsNullOrEmpty(channelEndpointElement.Name))
                    {
                        _logger.Warn(Strings.WarnChannelEndpointNameNull);
                        continue;
                    }
                    // Dictionary.Add throws on a duplicate key, and the indexes stay partly filled
                    // up to the failing entry.
                    _endpointNameIndex.Add(_makeKey(channelEndpointElement.Name),channelEndpointElement);
                    _endpointAddressIndex.Add(channelEndpointElement.Address, channelEndpointElement);
                    // A null contract makes a null key, and Dictionary rejects null keys with
                    // ArgumentNullException.
                    string key = _makeKey(channelEndpointElement.Contract);
                    if (!_endpointContractIndex.ContainsKey(key))
                    {
                        _endpointContractIndex.Add(key,new List<ChannelEndpointElement>(3));
                    }
                    _endpointContractIndex[key].Add(channelEndpointElement);
                    _logger.InfoFormat(Strings.InfoAddedChannelEndpointElement, channelEndpointElement.Contract,
                                       channelEndpointElement.Name);
                }
            }
        }

        /// <summary>
        /// Keys by FullName, so a type looked up here matches a contract written in configuration
        /// as its namespace-qualified name, e.g. "My.Ns.IFoo" becomes "MY.NS.IFOO".
        /// </summary>
        private static string _makeKey(Type type)
        {
            if (type != null)
            {
                return _makeKey(type.FullName);
            }
            return null;
        }

        /// <summary>
        /// Invariant upper-casing makes keys independent of the current culture; null passes
        /// through as null.
        /// </summary>
        private static string _makeKey(string type)
        {
            if (type != null)
            {
                return type.ToUpperInvariant();
            }
            return null;
        }

        /// <summary>
        /// Gets the specific endpoint for the indentifier and identifier type supplied.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="idType">Type of the id.</param>
        /// <returns></returns>
        public ChannelEndpointElement GetEndpoint(string identifier, ChannelEndpointIdentifierType idType)
        {
            if (identifier==null)
            {
                throw new ArgumentNullException("identifier");
            }
            string key = _makeKey(identifier);
            lock (_cacheLock)
            {
                switch (idType)
                {
                    case ChannelEndpointIdentifierType.Name:
                        if (_endpointNameIndex.ContainsKey(key))
                        {
                            return _endpointNameIndex[key];
                        }
                        break;
                    case ChannelEndpointIdentifierType.Contract:
                        if (_endpointContractIndex.ContainsKey(key))
                        {
                            // Only the first endpoint registered for the contract is returned; use
                            // GetEndpoints(string) to see all of them.
                            return _endpointContractIndex[key][0];
                        }
                        break;
                    default:
                        // Checked only after the lock is taken; an unknown enum value throws
                        // instead of returning null.
                        throw new ArgumentException("Invalid channel endpoint identifier type supplied.", "idType");
                }
            }
            return null;
        }

        /// <summary>
        /// Gets all endpoints.
        /// </summary>
        /// <returns></returns>
        public ChannelEndpointElement[] GetEndpoints()
        {
            lock (_cacheLock)
            {
                // Enumerates the name index, so only named endpoints appear; the order is not
                // guaranteed.
                return new List<ChannelEndpointElement>(_endpointNameIndex.Values).ToArray();
            }
        }

        /// <summary>
        /// Gets the endpoints for the contract type supplied
        /// </summary>
        /// <param name="contractType">Type of the contract.</param>
        /// <returns></returns>
        public ChannelEndpointElement[] GetEndpoints(Type contractType)
        {
            if (contractType==null)
            {
                throw new ArgumentNullException("contractType");
            }
            return GetEndpoints(contractType.FullName);
        }

        /// <summary>
        /// Gets the endpoints for the contract type supplied
        /// </summary>
        /// <param name="contractType">Type of the contract.</param>
        /// <returns></returns>
        public ChannelEndpointElement[] GetEndpoints(string contractType)
        {
            // Unlike the other contract lookups, an empty string is rejected here as well as null.
            if (string.IsNullOrEmpty(contractType))
            {
                throw new ArgumentNullException("contractType");
            }
            lock(_cacheLock)
            {
                string key = _makeKey(contractType);
                if (_endpointContractIndex.ContainsKey(key))
                {
                    return _endpointContractIndex[key].ToArray();
                }
            }
            return new ChannelEndpointElement[]
                       {
                       };
        }

        /// <summary>
        /// Gets the endpoints for the names supplied.
        /// </summary>
        /// <param name="endpoints">The endpoints.</param>
        /// <returns></returns>
        public ChannelEndpointElement[] GetEndpoints(string[] endpoints)
        {
            List<ChannelEndpointElement> result = new List<ChannelEndpointElement>(10);
            lock(_cacheLock)
            {
                // A null array returns an empty result; names not found are dropped silently, so
                // the result may be shorter than the input.
                if (endpoints != null)
                {
                    string key = null;
                    foreach (string name in endpoints)
                    {
                        // A null element in the array gives a null key, which makes ContainsKey
                        // throw ArgumentNullException.
                        key = _makeKey(name);
                        if (_endpointNameIndex.ContainsKey(key))
                        {
                            result.Add(_endpointNameIndex[key]);
                        }
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Gets the endpoint name.
        /// </summary>
        /// <param name="contractType">Type of the contract.</param>
        /// <returns></returns>
        public string[] GetEndpointNames(string contractType)
        {
            if (contractType==null)
            {
                throw new ArgumentNullException("contractType");
            }
            string key = _makeKey(contractType);
            lock (_cacheLock)
            {
                if (_endpointContractIndex.ContainsKey(key))
                {
                    string[] result=new string[_endpointContractIndex[key].Count];
                    for(int i=0;i<_endpointContractIndex[key].Count;i++)
                    {
                        result[i] = _endpointContractIndex[key][i].Name;
                    }
                    return result;
                }
            }
            return new string[]{};
        }

        /// <summary>
        /// Gets the endpoint names for all endpoints.
        /// </summary>
        /// <returns></returns>
        public string[] GetEndpointNames()
        {
            lock(_cacheLock)
            {
                // Returns the upper-cased keys, not the names as written in configuration.
                return new List<string>(_endpointNameIndex.Keys).ToArray();
            }
        }

        /// <summary>
        /// Gets the contract types.
        /// </summary>
        /// <returns></returns>
        public string[] GetContractTypes()
        {
            lock(_cacheLock)
            {
                // Contract names are returned upper-cased, as stored in the index keys.
                return new List<string>(_endpointContractIndex.Keys).ToArray();
            }
        }

        /// <summary>
        /// Gets the addresses for the contract type supplied.
        /// </summary>
        /// <param name="contractType">Type of the contract.</param>
        /// <returns></returns>
        public Uri[] GetAddresses(Type contractType)
        {
            if (contractType==null)
            {
                throw new ArgumentNullException("contractType");
            }
            string key = _makeKey(contractType);
            lock (_cacheLock)
            {
                if (_endpointContractIndex.ContainsKey(key))
                {
                    Uri[] result=new Uri[_endpointContractIndex[key].Count];
                    for(int i=0;i<_endpointContractIndex[key].Count;i++)
                    {
                        result[i] = _endpointContractIndex[key][i].Address;
                    }
                    return result;
                }
            }
            return new Uri[]{};
        }

        /// <summary>
        /// Gets the addresses.
        /// </summary>
        /// <returns></returns>
        public Uri[] GetAddresses()
        {
            lock(_cacheLock)
            {
                return new List<Uri>(_endpointAddressIndex.Keys).ToArray();
            }
        }

        /// <summary>
        /// Gets the name of the endpoint.
        /// </summary>
        /// <param name="endpointAddress">The endpoint address.</param>
        /// <returns></returns>
        public string GetEndpointName(Uri endpointAddress)
        {
            lock (_cacheLock)
            {
                // A null address makes ContainsKey throw ArgumentNullException rather than return
                // null.
                if (_endpointAddressIndex.ContainsKey(endpointAddress))
                {
                    return _endpointAddressIndex[endpointAddress].Name;
                }
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Identifier type used in identifying the service channel endpoint 
    /// to expose.
    /// </summary>
    public enum ChannelEndpointIdentifierType
    {
        /// <summary>
        /// Channel endpoint identifer is by Contract.
        /// </summary>
        Contract = 0,
        /// <summary>
        /// Channel endpoint identifier is by Name.
        /// </summary>
        Name = 1
    }
}
