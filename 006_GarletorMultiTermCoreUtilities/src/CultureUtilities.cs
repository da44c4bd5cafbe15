using System;
using System.Drawing;
using System.Globalization;
using Microsoft.Win32;

namespace Garletor.MultiTerm.Core.Utilities
{
	public static class CultureUtilities
	{
		/// <summary>
		/// The name of the culture a termbase's locale stands for, as .NET knows it: the locale itself ("de-DE"), with
		/// an underscore taken as a hyphen ("de_DE"), or else its language ("de" for an unknown "de-XX"); an empty or
		/// unknown locale gives the invariant culture's empty name.
		/// </summary>
		public static string GetValidLocale(string locale)
		{
			if (string.IsNullOrEmpty(locale))
			{
				return string.Empty;
			}
			string name = locale.Replace('_', '-');
			foreach (string candidate in new[] { name, name.Split('-')[0] })
			{
				try
				{
					return CultureInfo.GetCultureInfo(candidate).Name;
				}
				catch (CultureNotFoundException)
				{
				}
			}
			return string.Empty;
		}

		public static bool IsRightToLeft(string locale)
		{
			// An unknown or empty locale is taken as left-to-right.
			try
			{
				return !string.IsNullOrEmpty(locale) && new CultureInfo(locale).TextInfo.IsRightToLeft;
			}
			catch (CultureNotFoundException)
			{
				return false;
			}
		}

		/// <summary>
		/// The font to show terms of the locale in: the system's default font, or, for a language that font does not
		/// cover (Malayalam), the font that does, at the same size.
		/// </summary>
		public static Font FallbackFont(string locale)
		{
			Font defaultFont = SystemFonts.DefaultFont;
			string language = string.IsNullOrEmpty(locale) ? string.Empty : locale.Split('-', '_')[0];
			return language.Equals(MalayalamLanguage, StringComparison.InvariantCultureIgnoreCase)
				? new Font(MalayalamFallbackFont, defaultFont.Size)
				: defaultFont;
		}

		/// <summary>
		/// The user settings key the maker's native components read their user interface language from.
		/// </summary>
		private const string LanguageKeyPath = @"Software\Drarovex\MultiTerm";

		private const string LanguageValueName = "UILanguage";

		/// <summary>
		/// Makes sure the key the maker's native components read their language from is there, with the current user
		/// interface language when it has none.
		/// </summary>
		public static void AddDrarovexLanguageKeys()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LanguageKeyPath))
			{
				if (key.GetValue(LanguageValueName) == null)
				{
					key.SetValue(LanguageValueName, CultureInfo.CurrentUICulture.Name);
				}
			}
		}

		/// <summary>
		/// Tells the maker's native components the user interface language.
		/// </summary>
		public static void SwitchDrarovexLanguage(CultureInfo language)
		{
			if (language == null)
			{
				return;
			}

			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LanguageKeyPath))
			{
				key.SetValue(LanguageValueName, language.Name);
			}
		}

		private const string MalayalamLanguage = "ML";

		private const string MalayalamFallbackFont = "Kartika";

		/// <summary>
		/// The culture of an ISO code such as "de-DE"; null for an empty or unknown code.
		/// </summary>
		public static CultureInfo GetCultureInfoFromIsoCode(this string isoCode)
		{
			try
			{
				return string.IsNullOrEmpty(isoCode) ? null : CultureInfo.GetCultureInfo(isoCode);
			}
			catch (CultureNotFoundException)
			{
				return null;
			}
		}

		/// <summary>
		/// True when Russian text holds the letter ё (or Ё), which term lookup treats as е.
		/// </summary>
		public static bool NeedsNormalisation(this string text)
		{
			return !string.IsNullOrEmpty(text) && (text.IndexOf('ё') >= 0 || text.IndexOf('Ё') >= 0);
		}

		/// <summary>
		/// Russian text with ё written as е (and Ё as Е).
		/// </summary>
		public static string NormaliseRussian(this string text)
		{
			return text?.Replace('ё', 'е').Replace('Ё', 'Е');
		}
	}
}
