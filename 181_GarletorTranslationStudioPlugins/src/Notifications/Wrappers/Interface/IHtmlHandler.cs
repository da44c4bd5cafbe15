namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface
{
	public interface IHtmlHandler
	{
		/// <summary>
		/// The text of an HTML fragment, without its markup.
		/// </summary>
		string ToPlainText(string html);
	}
}
