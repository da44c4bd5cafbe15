using System.Drawing;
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

		/// <summary>
		/// The language's code, name, culture and flag, where a caller fills them in without a
		/// language object.
		/// </summary>
		public string Id { get; set; }

		public string Name { get; set; }

		public string CultureName { get; set; }

		public Image Image { get; set; }

		public string FullName => Language?.DisplayName ?? Name;
	}
}
