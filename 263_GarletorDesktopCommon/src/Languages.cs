/*
 * Turns language LCIDs into display names and small flag images for the UI, using three options
 * the user can change. The options are loaded from UserSettings in the static constructor, saved
 * back on each set, and announced through DisplayOptionsChanged. A flag comes from an embedded
 * bitmap when one exists; otherwise it is drawn as a white box holding the ISO code. Each image is
 * cached per LCID and flag mode. Display names come from LegacyDrarovexLanguage name lookups, with
 * a locale lookup as the fallback, and the list sorted by display name is built once.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;

using Garletor.Core.Globalization;

namespace Garletor.Desktop.Common
{
	public class Languages
	{
		private static ResourceManager _flagsRM;
		/// <summary>
		/// Flag cache keyed by the LCID followed by "True" or "False" for the flag mode; for
		/// example, 1031 with flags on gives "1031True".
		/// </summary>
		private static Hashtable _flags;
		private static bool _useFlags = true;
		private static bool _includeCountry = true;
		private static LanguageFormat _languageFormat = LanguageFormat.EnglishName;
		public static event EventHandler DisplayOptionsChanged;

		static Languages()
		{
			// Any exception here is swallowed, so settings that are missing or unreadable leave
			// the defaults above in place.
			try
			{
				string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
				_flagsRM = new ResourceManager(assemblyName + ".FlagsInternal.FlagsImages", typeof(Languages).Assembly);
				_flags = new Hashtable();

				object v = UserSettings.Get("Languages.UseFlags");
				if (v != null)
					_useFlags = (bool)v;
				
				v = UserSettings.Get("Languages.IncludeCountry");
				if (v != null)
					_includeCountry = (bool)v;
				 
				v = UserSettings.Get("Languages.LanguageFormat");
				if (v != null)
					_languageFormat = (LanguageFormat)v;
			}
			catch (Exception)
			{
			}
		}

		public static bool UseFlags
		{
			get { return _useFlags; }
			set
			{
				_useFlags = value;
				UserSettings.Set("Languages.UseFlags", UseFlags);
				// Raised on every set, even when the value did not change.
				OnDisplayOptionsChanged();
			}
		}

		public static bool IncludeCountry
		{
			get { return _includeCountry; }
			set
			{
				_includeCountry = value;
				UserSettings.Set("Languages.IncludeCountry", IncludeCountry);
				OnDisplayOptionsChanged();
			}
		}

		public static LanguageFormat LanguageFormat
		{
			get { return _languageFormat; }
			set
			{
				_languageFormat = value;
				UserSettings.Set("Languages.LanguageFormat", LanguageFormat);
				OnDisplayOptionsChanged();
			}
		}

		/// <summary>
		/// Retrieves a flag image based on its LCID
		/// </summary>
		public static Image GetFlag(int lcid)
		{
			return GetFlag(lcid, UseFlags);
		}

		public static Image GetFlag(int lcid, bool useFlags)
		{
			// Keying on both the LCID and the mode keeps a drawn box and a real flag for the same
			// language apart.
			string key = string.Format("{0}{1}", lcid.ToString(), useFlags.ToString());
			Image flag = _flags[key] as Image;
			if (flag == null)
			{
				if (useFlags)
				{
					// When no embedded bitmap exists for this LCID, the drawn ISO-code box is used
					// instead and cached like a real flag.
					flag = GetEmbeddedFlag(lcid);
					if (flag == null)
						flag = CreateFlagFromLcid(lcid);
				}
				else
					flag = CreateFlagFromLcid(lcid);
				_flags[key] = flag;
			}
			return flag;
		}

		public static string GetDisplayName(int lcid)
		{
			return FormatLanguage(lcid, LanguageFormat, IncludeCountry);
		}

		/// <summary>
		/// Retrieves a list of all supported languages
		/// </summary>
		public static int[] GetAllLanguages()
		{
			return LegacyDrarovexLanguage.GetAllLcids();
		}

		/// <summary>
		/// Double-checked locking builds the sorted array once under _SortedLcidLock. Later calls
		/// return that same array, so a later change of display options does not re-sort it.
		/// </summary>
		public static int[] GetAllLanguagesSortedByDisplayName()
		{
			if (_LcidsSortByDisplayName == null)
			{
				lock (_SortedLcidLock)
				{
					if (_LcidsSortByDisplayName == null)
					{
						int[] lcids = GetAllLanguages();
						string[] s = new string[lcids.Length];
						for (int i = 0; i < lcids.Length; i++)
							s[i] = String.Concat(GetDisplayName(lcids[i]), "$$", lcids[i]);
						Array.Sort(s);
						for (int i = 0; i < lcids.Length; i++)
							lcids[i] = int.Parse(s[i].Substring(s[i].IndexOf("$$") + 2));
						_LcidsSortByDisplayName = lcids;
					}
				}
			}
			return _LcidsSortByDisplayName;
		}

		private static object _SortedLcidLock = new object();
		private static int[] _LcidsSortByDisplayName = null;

		public static Image CreateFlagFromLcid(int lcid)
		{
			// The box is 23 by 14 pixels, with its border drawn on the inner 22 by 13 rectangle.
			// The code is centred: text 16 wide and 13 high gives left 3 and top 0.
			Bitmap b = new Bitmap(23, 14, PixelFormat.Format32bppRgb);
			Graphics g = Graphics.FromImage(b);
			g.FillRectangle(Brushes.White, 0, 0, 22, 13);
			g.DrawRectangle(Pens.Black, 0, 0, 22, 13);
			Font f = new Font("Arial", 8, FontStyle.Bold);
			// false requests the ISO code without the country part.
			string s = LegacyDrarovexLanguage.GetIsoCodeFromLcid(lcid, false);
			SizeF size = g.MeasureString(s, f);
			int top = (int)((14 - size.Height) / 2.0);
			int left = (23 - (int)size.Width) / 2;
			g.DrawString(s, f, SystemBrushes.WindowText, left, top);
			g.Dispose();
			return b;
		}

		public static Image GetEmbeddedFlag(int lcid)
		{
			try
			{
				// Resource names follow "Garletor.Desktop.Common.Flags.<lcid>.bmp"; any failure
				// returns null so the caller draws a generated flag.
				ManifestResourceInfo info = Assembly.GetExecutingAssembly().GetManifestResourceInfo(string.Format("Garletor.Desktop.Common.Flags.{0}.bmp", lcid));
				if (info != null)
				{
					System.IO.Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("Garletor.Desktop.Common.Flags.{0}.bmp", lcid));
					if (s != null)
					{
						// The stream is not closed here, because a Bitmap built from a stream
						// needs that stream open for the image's lifetime.
						return new Bitmap(s);
					}
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		public static Image CreateFlagFromISOCode(string isoCode)
		{
			Bitmap b = new Bitmap(23, 14, PixelFormat.Format32bppRgb);
			Graphics g = Graphics.FromImage(b);
			g.FillRectangle(Brushes.White, 0, 0, 22, 13);
			g.DrawRectangle(Pens.Black, 0, 0, 22, 13);
			Font f = new Font("Arial", 8, FontStyle.Bold);

			// check if the ISO code contains a country, if so, strip it off
			int lastIndexOfMinus = isoCode.IndexOf('-');
			// Only the part before the first '-' is drawn; for example, "de-AT" shows "de".
			string isoCodeToUse = (lastIndexOfMinus != -1) ? isoCode.Substring(0, lastIndexOfMinus) : isoCode;
			SizeF size = g.MeasureString(isoCodeToUse, f);
			int top = (int)((14 - size.Height) / 2.0);
			int left = (23 - (int)size.Width) / 2;
			g.DrawString(isoCodeToUse, f, SystemBrushes.WindowText, left, top);
			g.Dispose();
			return b;
		}

		public static string FormatLanguage(int lcid, LanguageFormat languageFormat, bool includeCountry)
		{
			try
			{
				// LCID 3082 always goes straight to the locale lookup. Every other LCID tries the
				// name lookups first and falls back to the locale lookup if they throw.
				if (lcid != 3082)
				{
					return FormatLanguageUsingCultureInfo(lcid, languageFormat, includeCountry);
				}
				else
				{
					return FormatLanguageUsingStringsRM(lcid, languageFormat, includeCountry);
				}
				}
				catch (Exception)
				{
					// if formatting the language using the CultureInfo class failed, then
					// try to format it the 'manual' way
					return FormatLanguageUsingStringsRM(lcid, languageFormat, includeCountry);
				}
			}

		private static string FormatLanguageUsingCultureInfo(int lcid, LanguageFormat languageFormat, bool includeCountry)
		{
			// The new Language is not kept; any exception it throws sends FormatLanguage to its
			// fallback.
			new Language(lcid);
			string displayedLanguage = "";

			switch (languageFormat)
			{
				case LanguageFormat.EnglishName:
				{
					displayedLanguage = LegacyDrarovexLanguage.GetEnglishNameFromLcid(lcid);
					if (includeCountry == false)
					{
						displayedLanguage = StripCountry(displayedLanguage);
					}
				}
					break;
				case LanguageFormat.NativeName:
				{
					displayedLanguage = LegacyDrarovexLanguage.GetNativeNameFromLcid(lcid);
					// The native name's first character is upper-cased; an empty name throws here,
					// which also triggers the fallback.
					string firstChar = char.ToUpper(displayedLanguage[0]).ToString();
					displayedLanguage = firstChar + displayedLanguage.Substring(1);
					if (includeCountry == false)
					{
						displayedLanguage = StripCountry(displayedLanguage);
					}
				}
					break;
				case LanguageFormat.ISOCode:
				{
					// ISO codes handle the country themselves, through includeCountry, rather than
					// through StripCountry.
					displayedLanguage = LegacyDrarovexLanguage.GetIsoCodeFromLcid(lcid, includeCountry);
				}
					break;
				default:
					break;
			}
			return displayedLanguage;
		}

		private static string FormatLanguageUsingStringsRM(int lcid, LanguageFormat languageFormat, bool includeCountry)
		{
			string language = LegacyDrarovexLanguage.GetLocaleInfo(lcid, languageFormat, includeCountry);
			// When the locale lookup returns null, the LCID number itself is shown, for example
			// "1031".
			return language ?? lcid.ToString();
		}

		/// <summary>
		/// Cuts the name at its first '(' and trims it, so "English (United States)" becomes
		/// "English"; names without '(' are returned unchanged.
		/// </summary>
		private static string StripCountry(string language)
		{
			int leftPar = language.IndexOf('(');
			if (leftPar >= 0)
				return language.Substring(0, leftPar).Trim();
			else
				return language;
		}

		[Obsolete("Use Drarovex.Groupware.ClientApi.Language.GetIsoCodeFromLcid instead.")]
		public static string GetISOCodeFromLCID(int lcid, bool includeCountry)
		{
			return LegacyDrarovexLanguage.GetIsoCodeFromLcid(lcid, includeCountry);
		}

		private static void OnDisplayOptionsChanged()
		{
			// The sender is null because the event is static.
			if (DisplayOptionsChanged != null)
				DisplayOptionsChanged(null, EventArgs.Empty);
		}
	}
}
