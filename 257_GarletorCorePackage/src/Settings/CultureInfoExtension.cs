using System;
using System.Globalization;

namespace Garletor.Core.Package.Settings {
  /// <summary>
  /// Date and time patterns for a culture, with fixed fr-CH lists on runtimes older than 4.
  /// </summary>
  public static class CultureInfoExtension {
    /// <summary>
    /// Global flag, true when the runtime's major version is below 4, false otherwise.
    /// It is used for backward compatibility: in that case fixed patterns are returned
    /// for the fr-CH culture instead of the ones the culture provides.
    /// </summary>
    private static readonly bool IsPrevNet4 = Environment.Version.Major < 4;

    public static string GetDefaultLongDatePattern(this CultureInfo cultureInfo) {
      // Only the fr-CH culture is overridden; every other culture uses the patterns it provides.
      if (IsPrevNet4 && cultureInfo.Name == "fr-CH") {
        return @"dddd d MMMM yyyy";
      }

      return cultureInfo.DateTimeFormat.LongDatePattern;
    }

    public static string[] GetLongDatePatterns(this CultureInfo cultureInfo) {
      if (IsPrevNet4 && cultureInfo.Name == "fr-CH") {
        return new string[] { @"dddd d MMMM yyyy", @"d MMMM yyyy", @"d MMM yy" };
      }

      // 'D', 'T' and 't' are the standard long date, long time and short time format specifiers.
      return cultureInfo.DateTimeFormat.GetAllDateTimePatterns('D');
    }

    public static string[] GetLongTimePatterns(this CultureInfo cultureInfo) {
      if (IsPrevNet4 && cultureInfo.Name == "fr-CH") {
        return new string[] { "HH:mm:ss", "H:mm:ss" };
      }

      return cultureInfo.DateTimeFormat.GetAllDateTimePatterns('T');
    }

    public static string[] GetShortTimePatterns(this CultureInfo cultureInfo) {
      if (IsPrevNet4 && cultureInfo.Name == "fr-CH") {
        return new string[] { "HH:mm", "H:mm", "HH.mm", @"HH'h 'mm", @"HH'h'mm" };
      }

      return cultureInfo.DateTimeFormat.GetAllDateTimePatterns('t');
    }
  }
}
