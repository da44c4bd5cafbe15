using System.Drawing;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;

namespace Garletor.Platform.UI.FlagsControls
{
	/// <summary>
	/// The flag picture shown beside a language's name.
	/// </summary>
	public class FlagResources
	{
		private readonly Language _language;

		public FlagResources(Language language)
		{
			_language = language;
		}

		public FlagResources(string isoCode) : this(new Language(isoCode))
		{
		}

		public Image Image => Languages.GetFlag(_language.CultureInfo.LCID);
	}
}
