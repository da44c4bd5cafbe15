/*
 * Chooses which telemetry service the plugin uses. Live Application Insights telemetry is built
 * only when customer experience settings exist, the user joined the program and this assembly's
 * configuration file supplies a non-empty instrumentation key; every other case gets the no-op
 * service. A live client uses the default telemetry configuration, has its context filled from
 * session data drawn from the assembly loader and manifest reader, and is then wrapped in
 * TelemetryService.
 */
using System.Configuration;
using System.Linq;
using System.Reflection;

using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;

using OpenAI.Provider.Plugin;
using OpenAI.Provider.Telemetry.Interfaces;
using OpenAI.Provider.Telemetry.Models;

namespace OpenAI.Provider.Telemetry
{
    public class TelemetryHelper
    {
        private readonly AssemblyLoader _assemblyLoader;
        private readonly ManifestReader _manifestReader;
        
        public TelemetryHelper(AssemblyLoader assemblyLoader, ManifestReader manifestReader)
        {
            _assemblyLoader = assemblyLoader;
            _manifestReader = manifestReader;
        }

        public ITelemetryService GetTelemetryService(CustomerExperienceSettings customerExperienceSettings)
        {
            if (customerExperienceSettings != null)
            {
                // The key is read only once settings exist; a missing key comes back as null and
                // an empty one as empty, and both fall through to the inactive service.
                string instrumentationKey = GetInstrumentationKey();
                
                if (customerExperienceSettings.JoinProgram && !string.IsNullOrEmpty(instrumentationKey))
                {
                    return GetTelemetryService(customerExperienceSettings, instrumentationKey, _assemblyLoader, _manifestReader);
                }
            }
           
            return new InactiveTelemetryService();
        }
        
        private ITelemetryService GetTelemetryService(CustomerExperienceSettings customerExperienceSettings, string instrumentationKey, IAssemblyLoader assemblyLoader, ManifestReader manifestReader)
        {
            TelemetryConfiguration telemetryClientConfiguration = TelemetryConfiguration.CreateDefault();

            var telemetryClient = new TelemetryClient(telemetryClientConfiguration) { InstrumentationKey = instrumentationKey };

            var sessionData = new TelemetrySessionData(customerExperienceSettings, assemblyLoader, manifestReader);
            
            sessionData.FillTelemetryContext(telemetryClient.Context);

            var telemetryService = new TelemetryService(telemetryClient);

            return telemetryService;
        }

        private string GetInstrumentationKey()
        {
            string thisAssemblyPath = Assembly.GetExecutingAssembly().Location;

            // OpenExeConfiguration with a path opens the .config file that belongs to that path,
            // so the key comes from this plugin's own configuration rather than the host's.
            Configuration config = ConfigurationManager.OpenExeConfiguration(thisAssemblyPath);

            var instrumentationKey = GetConfigValue(config, "ApplicationInsights_InstrumentationKey");
            
            return instrumentationKey;
        }
        
        private static string GetConfigValue(Configuration config, string propertyName)
        {
            // Checking AllKeys first avoids indexing a setting that is not there; an absent key
            // yields null.
            if (config.AppSettings.Settings.AllKeys.Any(a => a == propertyName))
            {
                var value = config.AppSettings.Settings[propertyName].Value;
                
                return value;
            }
            
            return null;
        }
    }
}
