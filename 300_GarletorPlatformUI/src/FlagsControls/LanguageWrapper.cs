using Garletor.Core.Globalization;

namespace Garletor.Platform.UI.FlagsControls
{
	/// <summary>
	/// A language as the flag controls list it, with the name they show.
	/// </summary>
	public class LanguageWrapper
	{
		public LanguageWrapper()
		{
		}

		public LanguageWrapper(Language language)
		{
			Language = language;
		}

		public Language Language { get; }

		public string FullName => Language?.DisplayName;
	}
}
