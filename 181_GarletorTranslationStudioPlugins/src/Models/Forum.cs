namespace Garletor.TranslationStudio.Plugins.CommunityInside.Models
{
	/// <summary>
	/// A forum of the community, as its list of forums gives it.
	/// </summary>
	public class Forum
	{
		public string Title { get; set; }

		public string Url { get; set; }
	}
}
