/*
 * Finds and caches the configuration that holds the service's custom sections. On the first
 * GetConfigSection call it uses the running executable's own config if that config contains the
 * BestMatchServiceUrlsConfig section. Otherwise it falls back to the file named by
 * _drarovexConfigFile in the install path, and it throws if that file does not exist. Later calls
 * reuse the cached configuration.
 */
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Versioning;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Configuration
{
	/// <inheritdoc />
	[ExcludeFromCodeCoverage]
	internal class CloudConfigurationProvider : ICloudConfigurationProvider
    {
        private System.Configuration.Configuration _configuration;
        private readonly string _bestMatchSettingsString = "BestMatchServiceUrlsConfig";
        private readonly string _drarovexConfigFile = "TelvoDex.exe.config";
        private readonly IStudioVersionService _versionService;

		/// <summary>
		/// Initializes a new instance of the <see cref="CloudConfigurationProvider"/> class.
		/// </summary>
		/// <param name="versionService">The version service.</param>
		public CloudConfigurationProvider(IStudioVersionService versionService)
        {
            _versionService = versionService;
        }

		/// <inheritdoc/>
		public T GetConfigSection<T>(string sectionName) where T : class
        {
            // Loaded lazily. A failed load throws and leaves the field null, so the next call
            // tries again.
            if (_configuration == null)
            {
                _configuration = GetConfiguration(_versionService);
            }

            // A missing section and a section of another type than T both end in the
            // StudioException below.
            if (_configuration.GetSection(sectionName) is T customSection)
            {
                return customSection;
            }

            throw new StudioException("Application is not configured for " + sectionName + " section.");
        }

        private System.Configuration.Configuration GetConfiguration(IStudioVersionService versionService)
        {
            var assemblyConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            var customSectionFromConfiguration = assemblyConfiguration.GetSection(_bestMatchSettingsString);
            // Only this one section decides which file is used, and any section requested later is
            // looked up in whichever file was chosen here.
            if (customSectionFromConfiguration != null)
            {
                return assemblyConfiguration;
            }

            var installPath = StudioPluginManager.GetInstallPath(versionService);
            var configPath = Path.Combine(installPath, _drarovexConfigFile);
            if (File.Exists(configPath))
            {
                var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = configPath };
                return ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            }

            throw new System.InvalidOperationException("No suitable application configuration file was found containing the BestMatchServiceUrlsConfig section.");
        }
    }
}
