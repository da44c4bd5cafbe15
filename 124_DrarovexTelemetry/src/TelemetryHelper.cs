/*
 * Chooses between a live and a do-nothing telemetry service. The public GetTelemetryService reads
 * an Application Insights connection string from the configuration file of this assembly. Only
 * when the settings are present, JoinProgram is true and the string is non-empty does it build a
 * TelemetryClient. TelemetrySessionData fills that client's context before the client is wrapped
 * in TelemetryService.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Xml;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;
using Drarovex.Telemetry.Interfaces;
using Drarovex.Telemetry.Models;
using Drarovex.Telemetry.Plugin;

namespace Drarovex.Telemetry
{
    // ReSharper disable once UnusedMember.Global
    public class TelemetryHelper
    {
        private readonly AssemblyLoader _assemblyLoader;
        private readonly ManifestReader _manifestReader;
        // ReSharper disable once UnusedMember.Global
        public TelemetryHelper(AssemblyLoader assemblyLoader, ManifestReader manifestReader)
        {
            _assemblyLoader = assemblyLoader;
            _manifestReader = manifestReader;
        }

        public ITelemetryService GetTelemetryService(CustomerExperienceSettings customerExperienceSettings)
        {
            if (customerExperienceSettings != null)
            {
                var connectionString = GetConnectionString();
                if (customerExperienceSettings.JoinProgram && !string.IsNullOrEmpty(connectionString))
                {
                    return GetTelemetryService(customerExperienceSettings, connectionString, _assemblyLoader, _manifestReader);
                }
            }
            return new InactiveTelemetryService();
        }

        private ITelemetryService GetTelemetryService(CustomerExperienceSettings customerExperienceSettings, string connectionString, IAssemblyLoader assemblyLoader, ManifestReader manifestReader)
        {
            var telemetryConfiguration = new TelemetryConfiguration
            {
                ConnectionString = connectionString
            };

            var client = new TelemetryClient(telemetryConfiguration);

            var telemetrySessionData = new TelemetrySessionData(customerExperienceSettings, assemblyLoader, manifestReader);
            // The context is filled before the service is returned, so every item tracked through
            // it carries the session and environment properties. This step throws when the plugin
            // manifest cannot supply a name.
            telemetrySessionData.FillTelemetryContext(client.Context);
            return new TelemetryService(client);
        }
        private string GetConnectionString()
        {
            return GetApplicationInsightsConnectionString();
        }

        private string GetApplicationInsightsConnectionString()
        {
            string config = Assembly.GetExecutingAssembly().Location;
            // OpenExeConfiguration with a path resolves the .config file that sits next to that
            // assembly. Its FilePath is then loaded as plain XML.
            var configuration = ConfigurationManager.OpenExeConfiguration(config);

            var doc = new XmlDocument();
            doc.Load(configuration.FilePath);

            var nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("ai", "http://schemas.microsoft.com/ApplicationInsights/2013/Settings");

            // The element is looked up in the Application Insights settings namespace. If it is
            // absent, the empty result makes the caller fall back to the inactive service.
            var node = doc.SelectSingleNode("/configuration/ai:ApplicationInsights/ai:ConnectionString", nsmgr);
            return node?.InnerText.Trim() ?? string.Empty;
        }
    }
}
