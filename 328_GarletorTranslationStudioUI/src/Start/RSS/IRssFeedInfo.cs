namespace Garletor.TranslationStudio.UI.Start.RSS
{
	/// <summary>
	/// Interface that defines the addresses of the RSS feed
	/// </summary>
	public interface IRssFeedInfo
	{
		/// <summary>
		/// Alternative feed address for use when disconnected.
		/// </summary>
		string DisconnectedRssFeedFallbackUrl { get; }
		string RssFeedUrl { get; }
	}
}
