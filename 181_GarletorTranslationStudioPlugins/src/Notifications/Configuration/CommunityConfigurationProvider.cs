using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Configuration
{
	/// <summary>
	/// The community's address, from the program's configuration file (the CommunityUrl application setting).
	/// </summary>
	public class CommunityConfigurationProvider : ICommunityConfigurationProvider
	{
		internal const string CommunityUrlSetting = "CommunityUrl";

		private readonly IConfigurationManager _configurationManager;

		public CommunityConfigurationProvider(IConfigurationManager configurationManager)
		{
			_configurationManager = configurationManager;
		}

		public string CommunityUrl => (_configurationManager.AppSettings[CommunityUrlSetting] ?? string.Empty).TrimEnd('/');
	}
}
