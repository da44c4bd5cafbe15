/*
 * Builds the configuration manager once, on the first read of Instance. The manager is wired with
 * the current, previous and removable path locations, a file storage service and a default factory
 * built on an embedded resource reader. Instance then returns that same object on every later
 * read.
 */
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Interfaces;
using OpenAI.Provider.Model;
using OpenAI.Provider.Services;

namespace OpenAI.Provider.Services
{
    public static class OpenAIConfigurationManagerSingletonFactory
    {
        private static IConfigurationManager _instance;
        public static IConfigurationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    var fileStorage = new FileStorageService();
                    var resourceReader = new EmbeddedResourceReader();
                    var defaultFactory = new DefaultConfigurationFactory(resourceReader);
                    var manager = new OpenAIConfigurationManager(
                        new PathInfo(),
                        new LegacyPathInfo(),
                        new RemovablesPathInfo(),
                        fileStorage,
                        defaultFactory);

                    // Load runs before the manager is stored, so Instance never hands out an
                    // unloaded manager. If Load throws, _instance stays null and the next read
                    // tries again.
                    manager.Load();
                    _instance = manager;
                }
                return _instance;
            }
        }
    }
}
