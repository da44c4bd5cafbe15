using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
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

		/// <summary>
		/// How languages with flags are laid out in lists.
		/// </summary>
		public static class DisplayOptions
		{
			/// <summary>
			/// The size the flag pictures are drawn at (they are drawn unscaled, all of one size).
			/// </summary>
			public static Size ResolvedImageSize => Languages.GetFlag(CultureInfo.CurrentUICulture.LCID).Size;

			/// <summary>
			/// The height of a row of a flags combo box: the flag or the name, whichever is taller, with 2 pixels
			/// above and below.
			/// </summary>
			public static int FlagsComboBoxHeight =>
				Math.Max(ResolvedImageSize.Height, Control.DefaultFont.Height) + DpiAwareUtil.AdjustHeightForCurrentDpi(4);
		}
	}
}
