using System;

using Garletor.Versioning;

using Microsoft.Win32;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Configuration
{
	/// <summary>
	/// A class containing all the public settings for Best Match Service
	/// </summary>
	internal class BestMatchServiceSettings : IBestMatchServiceSettings
	{
		public const string ApplicationKeyConfigurationName = "applicationKey";
		public const string ClientIdConfigurationName = "clientId";
		public const string AudienceConfigurationName = "audience";

		/// <summary>
		/// The name of the service settings section in our configuration file.
		/// </summary>
		private const string SectionNameServiceSettings = "BestMatchServiceSettings";

		private readonly BestMatchServiceSettingsSection _configurationSection;

		private string _applicationInstanceId;

		private const string RegKeyName = @"LanguageCloudMachineTranslation";

		/// <summary>
		/// registry identifier for Application Instance ID value
		/// </summary>
		private const string RegValueString_ApplicationInstanceId = "ApplicationInstanceID";

		#region "Public methods region"

		/// <summary>
		/// Needed by Unit test to test all public properties of the Setting interface
		/// This will not be used by Non Unit test code.
		/// </summary>
		internal BestMatchServiceSettings()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="cloudConfig">The cloud configuration provider</param>
		internal BestMatchServiceSettings(ICloudConfigurationProvider cloudConfig)
		{
			// get the configuration section from the cloud configuration
			_configurationSection = cloudConfig.GetConfigSection<BestMatchServiceSettingsSection>(SectionNameServiceSettings);

			// check if the configuration settings are provided
			if (_configurationSection == null) { throw new InvalidOperationException("Invalid LanguageCloud configuration - BestMatchServiceSettings"); }
        }
		#endregion

		#region "Public properties region"

		/// <summary>
		/// A key which is provided after this application is registered by the Developer Portal.
		/// Usually this application's executable name is used to indicate this application.
		/// </summary>
		public string ApplicationKey => GetValue(_configurationSection.Tracking, ApplicationKeyConfigurationName);
		
		/// <summary>
		/// Read from the Auth0 collection of the section, like Audience below.
		/// </summary>
		public string ClientId => GetValue(_configurationSection.Auth0, ClientIdConfigurationName);

		public string Audience => GetValue(_configurationSection.Auth0, AudienceConfigurationName);

		/// <summary>
		/// A missing key gives an empty string rather than null or an exception.
		/// </summary>
		private string GetValue(BestMatchServiceSettingsElementCollection sourceList, string key)
		{
			if (sourceList[key] != null)
			{
				return sourceList[key].Value;
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets the Application instance ID
		/// </summary>
		public string ApplicationInstanceID
		{
			// The value is cached after the first read or generation, so later registry changes
			// are not seen in this instance.
			get
			{
				// Read it from registry.

				if (string.IsNullOrEmpty(_applicationInstanceId))
				{
					// Read the value from Windows registry.
					var subKey = VersionedPaths.UserAppDataRegistry.OpenSubKey(RegKeyName);
					// A missing key or a non-string value falls through to generating a new ID.
					if (subKey != null)
					{
						_applicationInstanceId = subKey.GetValue(RegValueString_ApplicationInstanceId) as string;
						subKey.Close();
					}

					// Instance ID is not found in registry. Then Generate one and put it in registry.
					if (string.IsNullOrEmpty(_applicationInstanceId))
					{
						_applicationInstanceId = GenerateApplicationInstanceId();

						// CreateSubKey opens the key if it exists; if it returns null the new ID
						// is kept only in memory and a new one is made next run.
						var keyToWrite = VersionedPaths.UserAppDataRegistry.CreateSubKey(RegKeyName);
						if (keyToWrite != null)
						{
							keyToWrite.SetValue(RegValueString_ApplicationInstanceId, _applicationInstanceId);
							keyToWrite.Close();
						}
					}
				}
				return _applicationInstanceId;
			}
		}

		/// <summary>
		/// Generate a GUID based value to use the application instance ID.
		/// In case of Studio version number not available, it will just use the GUID alone
		/// </summary>
		/// <returns>Generated GUID + StudioMajorVersion + StudioMinorVersion.</returns>
		private string GenerateApplicationInstanceId()
		{
			var studioVersionService = new StudioVersionService();
			var studio = studioVersionService.GetStudioVersion();

			if (studio is null)
			{
				// Without a version the ID still has three dot-separated parts, the last two
				// empty, e.g. "<guid>..".
				return $"{Guid.NewGuid()}.{string.Empty}.{string.Empty}";
			}

			// For version 17.2 this gives "<guid>.17.2".
			return $"{Guid.NewGuid()}.{studio.ExecutableVersion.Major}.{studio.ExecutableVersion.Minor}";
		}

		#endregion
	}
}
