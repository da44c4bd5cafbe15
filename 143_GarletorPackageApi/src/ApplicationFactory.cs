/*
 * Resolves the one IApplicationFactory the package API uses and gets IApplication objects from it.
 * The Factory property builds it on first read. It tries the configuration file section first. If
 * that gives nothing, it loads the default implementation assembly by name and creates a factory
 * type from it by reflection. The result is cached in a static field under a lock, so
 * CreateApplication and later Factory reads share it.
 */
namespace Garletor.PackageApi
{
    using System.Configuration;
    using System.Reflection;

    /// <summary>
    /// Static factory for package API <see cref="IApplication"/>.
    /// </summary>
    public sealed class ApplicationFactory
    {
        #region Constants

        /// <summary>
        /// Section name read through ConfigurationManager; its handler must return an
        /// IApplicationFactory object.
        /// </summary>
        public const string DEFAULT_CONFIGURATION_SECTION_NAME = "Garletor.PackageApi.IApplicationFactory";

        /// <summary>
        /// Assembly passed to Assembly.Load when the configuration section yields no factory.
        /// </summary>
        public const string DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME = "Garletor.PackageApi.Implementation";

        /// <summary>
        /// Type name tried first in that assembly, before scanning for any implementing type.
        /// </summary>
        public const string DEFAULT_IMPLEMENTATION_FACTORY_TYPENAME = "Garletor.PackageApi.Implementation.Factory";

        #endregion

        #region Static props

        private static readonly object _lockObject = new object();

        /// <summary>
        /// Cached factory; it stays null until a lookup succeeds, so a lookup that threw runs again
        /// on the next read.
        /// </summary>
        private static IApplicationFactory _lazyFactory = null;

        /// <summary>
        /// Creates a package application configured. 
        /// A configration like Garletor.PackageApi.Implementation
        /// </summary>
        /// <returns>
        /// Instance of <see cref="IApplication"/>
        /// </returns>
        public static IApplication CreateApplication()
        {
            // The first call triggers the lookup in Factory and can throw its exceptions.
            return Factory.CreateApplication();
        }

        public static IApplicationFactory Factory
        {
            get
            {
                if (_lazyFactory == null)
                {
                    lock (_lockObject)
                    {
                        // Checked again inside the lock so two threads that both saw null do not
                        // both build a factory. GetSection returns null for an absent section, and
                        // the as cast gives null for a wrong type; both fall through to the
                        // defaults below.
                        if (_lazyFactory == null)
                        {
                            // first try to loaded factory from Application configuration file
                            _lazyFactory = ConfigurationManager.GetSection(DEFAULT_CONFIGURATION_SECTION_NAME) as IApplicationFactory;

                            // if there is no config available, load defaults
                            if (_lazyFactory == null)
                            {
                                Assembly wi4ksAssembly;
                                string factoryTypename;
                                object factoryObject;

                                try
                                {
                                    // Load errors are rethrown with the type and assembly names,
                                    // keeping the original as the inner exception.
                                    wi4ksAssembly = Assembly.Load(DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME);
                                }
                                catch (System.Exception ex)
                                {
                                    throw new System.Exception(string.Format("Failed to instantiate default Package API implementation '{0}' in assembly '{1}'. {2}",
                                        DEFAULT_IMPLEMENTATION_FACTORY_TYPENAME, DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME, ex.Message), ex);
                                }

                                if (wi4ksAssembly == null)
                                {
                                    throw new System.Exception(string.Format("Failed to load assembly '{0}' with default Package API implementation.",
                                        DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME));
                                }

                                // The default name is replaced only if that type is absent and
                                // another type implements the interface.
                                factoryTypename = DEFAULT_IMPLEMENTATION_FACTORY_TYPENAME;

                                // if the default factory type is not found, we fall back to look for any type in the assembly that implements the IApplicationFactory interface
                                if (wi4ksAssembly.GetType(factoryTypename, false) == null)
                                {
                                    // The first match in GetTypes order wins. If none matches, the
                                    // default name stays, CreateInstance returns null and the
                                    // check below throws.
                                    foreach (System.Type type in wi4ksAssembly.GetTypes())
                                    {
                                        if (type.GetInterface(typeof(IApplicationFactory).FullName) != null)
                                        {
                                            factoryTypename = type.FullName;
                                            break;
                                        }
                                    }
                                }

                                try
                                {
                                    // CreateInstance calls the parameterless constructor; an
                                    // exception from it is wrapped here.
                                    factoryObject = wi4ksAssembly.CreateInstance(factoryTypename);
                                }
                                catch (System.Exception ex)
                                {
                                    throw new System.Exception(string.Format("Failed to instantiate default Package API implementation '{0}' in assembly '{1}'. {2}",
                                        factoryTypename, DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME, ex.Message), ex);
                                }

                                if (factoryObject == null)
                                {
                                    throw new System.Exception(string.Format("Failed to instantiate default Package API implementation '{0}' in assembly '{1}'. Assembly was loaded but CreateInstance for the type returns null.",
                                        factoryTypename, DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME));
                                }

                                // A type found by name may not implement the interface; the cast
                                // then leaves the cache null before the throw.
                                _lazyFactory = factoryObject as IApplicationFactory;

                                if (_lazyFactory == null)
                                {
                                    throw new System.Exception(string.Format("Failed to instantiate default Package API implementation '{0}' in assembly '{1}'. The factory does not implement the mandatory interface {2}",
                                        factoryTypename, DEFAULT_IMPLEMENTATION_ASSEMBLY_NAME, typeof(IApplicationFactory).FullName));
                                }

                            }
                        }
                    }


                }

                return _lazyFactory;
            }
        }

        /// <summary>
        /// Private constructor: the class is used only through its static members.
        /// </summary>
        private ApplicationFactory()
        { }

        #endregion
    }
}
