using System.Drawing;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// How a translation provider is shown: its name, tool tip, icon and the picture beside its search results.
	/// </summary>
	public class TranslationProviderDisplayInfo
	{
		public string Name { get; set; }

		public string TooltipText { get; set; }

		public Icon TranslationProviderIcon { get; set; }

		public Image SearchResultImage { get; set; }
	}
}
