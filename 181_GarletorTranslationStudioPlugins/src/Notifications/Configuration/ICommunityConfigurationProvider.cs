namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Configuration
{
	public interface ICommunityConfigurationProvider
	{
		/// <summary>
		/// The community's address, without a slash at its end.
		/// </summary>
		string CommunityUrl { get; }
	}
}
