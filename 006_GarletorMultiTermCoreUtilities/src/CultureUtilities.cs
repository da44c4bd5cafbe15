using System.Globalization;

namespace Garletor.MultiTerm.Core.Utilities
{
	public static class CultureUtilities
	{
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
	}
}
