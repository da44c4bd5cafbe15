using System;
using System.Configuration;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Services.FeatureToggle
{
	/// <summary>
	/// Loads the feature toggles from the application configuration: every appSettings key
	/// "FeatureToggle.&lt;name&gt;" whose value is "true" or "false" sets toggle &lt;name&gt;.
	/// Other values are logged and skipped, so a bad entry leaves that toggle off.
	/// </summary>
	internal class FeatureToggleLoader
	{
		public const string KeyPrefix = "FeatureToggle.";

		private readonly ILogger<FeatureToggleLoader> _logger;

		public FeatureToggleLoader(ILogger<FeatureToggleLoader> logger)
		{
			_logger = logger;
		}

		public void LoadToggles(FeatureToggleService service)
		{
			var settings = ConfigurationManager.AppSettings;
			foreach (string key in settings.AllKeys)
			{
				if (!key.StartsWith(KeyPrefix, StringComparison.OrdinalIgnoreCase) || key.Length == KeyPrefix.Length)
				{
					continue;
				}

				if (bool.TryParse(settings[key], out var enabled))
				{
					service.RegisterFeatureToggle(key.Substring(KeyPrefix.Length), enabled);
				}
				else
				{
					_logger.LogWarning("Feature toggle {Key} has value '{Value}', which is not true or false; it stays off.", key, settings[key]);
				}
			}
		}
	}
}
