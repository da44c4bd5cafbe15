using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel.Configuration;
using System.Web.Configuration;
using System.Reflection;
using log4net;

namespace Garletor.Core.Configuration
{
    /// <summary>
    /// Utility class that encapsulates the loading of a web.config or 
    /// app.config file to provide both the service types and 
    /// the associated endpoint uris.
    /// </summary>
    public class ServiceConfigurationReader
    {
        #region Private Data

        private static readonly ILog _logger=LogManager.GetLogger(typeof(ServiceConfigurationReader));
        /// <summary>
        /// Refreshed by every Read; stays null when no service model section group is found.
        /// </summary>
        private ServiceModelSectionGroup _serviceModelSectionGroup;
        private bool _useWebConfig;
        /// <summary>
        /// One entry per resolved service type; Dictionary.Add throws if two service elements
        /// resolve to the same type.
        /// </summary>
        private readonly Dictionary<Type, ServiceElement> _serviceElements=
            new Dictionary<Type, ServiceElement>(10);
        private readonly object _configLock=new object();
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ServiceConfigurationReader()
        {
            // Picks the web configuration path only when the AppDomain's configuration file name
            // ends in web.config, compared case-insensitively.
            _useWebConfig =
                AppDomain.CurrentDomain.SetupInformation.ConfigurationFile.EndsWith("web.config",
                                                                                   StringComparison.OrdinalIgnoreCase);
            // Services are resolved and their assemblies may be loaded during construction.
            Read();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates whether the class is using the default configuration managers
        /// based on the current application type (web or windows-based).
        /// </summary>
        public bool UseWebConfigurationManager
        {
            get { return _useWebConfig; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the configured services from the current app.config
        /// or web.config assembly identity.
        /// </summary>
        public void Read()
        {
            lock(_configLock)
            {
                if (_serviceElements.Count>0)
                {
                    _serviceElements.Clear();
                }
                // In the web case the site root configuration is always opened.
                if (_useWebConfig)
                {
                    _serviceModelSectionGroup =
                        ServiceModelSectionGroup.GetSectionGroup(WebConfigurationManager.OpenWebConfiguration("/"));
                }
                else
                {
                    _serviceModelSectionGroup =
                        ServiceModelSectionGroup.GetSectionGroup(
                            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
                }
                if (_serviceModelSectionGroup==null)
                {
                    // warn no services configuration section was found...
                    _logger.WarnFormat(Strings.WarnServiceModelSectionNotFound, 
                                       AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                    // Leaves the service map empty, so GetServiceUris returns an empty array for
                    // every type.
                    return;
                }
                foreach (ServiceElement serviceEntry in _serviceModelSectionGroup.Services.Services)
                {
                    if ((serviceEntry.Name == null) || (serviceEntry.Equals(string.Empty)))
                    {
                        // Service name not set
                        // this is a configuration error.
                        throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                                                                          Strings.ErrorServiceElementNameNull,
                                                                          AppDomain.CurrentDomain.
                                                                              SetupInformation.ConfigurationFile));
                    }
                    _logger.InfoFormat(Strings.LoadServiceType, serviceEntry.Name);
                    // May load assemblies into the AppDomain as a side effect.
                    Assembly assembly = GetAssemblyForTypeName(serviceEntry.Name);
                    if (assembly == null)
                    {
                        // couldn't get assembly for this service..
                        _logger.WarnFormat(Strings.WarnServiceAssemblyNotLoaded, serviceEntry.Name);
                        // Services whose assembly or type cannot be resolved are logged and left
                        // out, not reported as errors.
                        continue;
                    }
                    Type t = assembly.GetType(serviceEntry.Name);
                    if (t == null)
                    {
                        // couldn't get type for this service
                        _logger.WarnFormat(Strings.WarnCouldNotCreateServiceType, serviceEntry.Name, assembly.FullName);
                        continue;
                    }
                    // Dictionary.Add throws on a duplicate type, leaving the services read so far
                    // in place.
                    _serviceElements.Add(t, serviceEntry);
                }
            }
        }

        /// <summary>
        /// Utility method to help getting the right assembly
        /// for the type name (which is a dotted-delimited list of path elements 
        /// the base staring from any namespace element and then seeing if the last element
        /// is the same as an assembly name e.g.
        /// Garletor.Common.Components.OptionsManagement.OptionsManager would search for
        /// a current loaded assembly called Garletor.Common.Components.OptionsManagement if nothing 
        /// is loaded it attempts to find a file using the path the ends in Components.OptionsManagement.dll 
        /// which it could not...
        /// </summary>
        /// <param name="typeName">Dot-delimited list of type path.</param>
        /// <returns></returns>
        public static Assembly GetAssemblyForTypeName(string typeName)
        {
            if (typeName == null)
            {
                throw new ArgumentNullException("typeName");
            }
            _logger.InfoFormat("Assembly for Type:={0} not currently loaded, attempting to resolve and load....", typeName);
            Assembly result = null;
            // Takes a snapshot of the loaded assemblies once; assemblies loaded during the probe
            // are not added to this list.
            List<Assembly> assemblies=new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            // A name with no dot is not probed at all, and null is returned.
            int pos = typeName.LastIndexOf('.');
            if (pos != -1)
            {
                // Drops the last segment; each failed load drops one more, e.g. "A.B.C.Type" tries
                // "A.B.C", then "A.B", then "A".
                string targetAssembly = typeName.Substring(0, pos);
                while (true)
                {
                    try
                    {
                        _logger.InfoFormat("Attempting to Load Assembly {0} for Type {1}", targetAssembly, typeName);
                        // Compares only the simple name before the first comma of the full display
                        // name, ignoring case.
                        result = assemblies.Find(loaded =>
                                                 targetAssembly.Equals(
                                                     loaded.FullName.Substring(0, loaded.FullName.IndexOf(',', 0)),
                                                     StringComparison.OrdinalIgnoreCase));
                        if (result != null)
                        {
                            break;
                        }
                        // Only FileNotFoundException moves the probe to a shorter name; any other
                        // load exception propagates to the caller.
                        result = Assembly.Load(targetAssembly);
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        _logger.InfoFormat("Load Assembly {0} for Type {1} failed.", targetAssembly, typeName);
                        pos = targetAssembly.LastIndexOf('.');
                        if (pos == -1)
                        {
                            // No shorter prefix remains; result is still null here.
                            break;
                        }
                        targetAssembly = targetAssembly.Substring(0, pos);
                        continue;
                    }
                    // Reached after a successful Assembly.Load, so the loop ends with that
                    // assembly.
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the available service types.
        /// </summary>
        /// <returns></returns>
        [CLSCompliant(false)]
        public ReadOnlyCollection<Type> GetServiceTypes()
        {
            lock(_configLock)
            {
                return new ReadOnlyCollection<Type>(new List<Type>(_serviceElements.Keys));
            }
        }

        /// <summary>
        /// Gets the service element for a web service for the service type supplied.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <returns></returns>
        public ServiceElement GetServiceElement(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }
            lock(_configLock)
            {
                if (_serviceElements.ContainsKey(serviceType))
                {
                    return _serviceElements[serviceType];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the endpoints for a web service for the service type supplied.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <returns></returns>
        public Uri[] GetServiceUris(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }
            ServiceElement serviceElement = GetServiceElement(serviceType);
            if (serviceElement == null)
            {
                return new Uri[]
                           {
                           };
            }
            List<Uri> endpoints = new List<Uri>(serviceElement.Endpoints.Count);
            foreach (
                ServiceEndpointElement serviceEndpointElement in serviceElement.Endpoints)
            {
                endpoints.Add(serviceEndpointElement.Address);
            }
            return endpoints.ToArray();
        }

        #endregion
    }
}
