using System;
using System.Globalization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// Culture helpers of the language platform.
	/// </summary>
	public static class CultureInfoExtensions
	{
		/// <summary>
		/// Two cultures are compatible when they are the same or share their language (en-US and
		/// en-GB are; en-US and de-DE are not). The invariant culture is compatible only with itself.
		/// </summary>
		public static bool AreCompatible(this CultureInfo culture, CultureInfo other)
		{
			if (culture == null || other == null)
				return false;
			if (culture.Equals(other))
				return true;
			if (string.IsNullOrEmpty(culture.Name) || string.IsNullOrEmpty(other.Name))
				return false;
			return string.Equals(GetLanguage(culture), GetLanguage(other), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The region-neutral culture of a specific one (es-ES gives es); null when the culture is
		/// neutral or has no neutral parent.
		/// </summary>
		public static CultureInfo GetRegionNeutralCulture(this CultureInfo culture)
		{
			if (culture == null || culture.IsNeutralCulture || string.IsNullOrEmpty(culture.Name))
				return null;
			CultureInfo parent = culture.Parent;
			while (parent != null && !string.IsNullOrEmpty(parent.Name) && !parent.IsNeutralCulture)
				parent = parent.Parent;
			return parent == null || string.IsNullOrEmpty(parent.Name) ? null : parent;
		}

		/// <summary>
		/// The culture of a name; a name no culture has gives null when
		/// <paramref name="nullIfUnknown"/> is set, and throws otherwise.
		/// </summary>
		public static CultureInfo GetCultureInfo(this string name, bool nullIfUnknown)
		{
			try
			{
				return CultureInfo.GetCultureInfo(name);
			}
			catch (CultureNotFoundException)
			{
				if (nullIfUnknown)
					return null;
				throw;
			}
		}

		private static string GetLanguage(CultureInfo culture)
		{
			CultureInfo c = culture;
			while (!c.IsNeutralCulture && !string.IsNullOrEmpty(c.Parent.Name))
				c = c.Parent;
			return c.Name;
		}
	}
}
