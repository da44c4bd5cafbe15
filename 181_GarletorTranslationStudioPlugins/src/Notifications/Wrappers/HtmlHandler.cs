using System.Net;
using System.Text.RegularExpressions;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers
{
	/// <summary>
	/// Drops the tags (a line break for a break or the end of a paragraph), decodes the entities and
	/// collapses the spaces.
	/// </summary>
	public class HtmlHandler : IHtmlHandler
	{
		private static readonly Regex LineBreaks = new Regex(@"<\s*(br\s*/?|/p\s*)>", RegexOptions.IgnoreCase);
		private static readonly Regex Tags = new Regex(@"<[^>]*>");
		private static readonly Regex Spaces = new Regex(@"[ \t\r]+");

		public string ToPlainText(string html)
		{
			if (string.IsNullOrEmpty(html))
			{
				return string.Empty;
			}

			var text = Tags.Replace(LineBreaks.Replace(html, "\n"), string.Empty);
			text = Spaces.Replace(WebUtility.HtmlDecode(text), " ");
			return Regex.Replace(text, @" *\n *", "\n").Trim();
		}
	}
}
