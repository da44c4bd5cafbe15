/*
 * Each value is six hexadecimal digits with no "#" and no alpha byte, and DefaultCustomColor is
 * all F digits; the class is public, so callers outside the assembly can read them.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings
{
    public static class StandardColors
    {
        public const string DarkRed = "C00000";
        public const string Red = "FF0000";
        public const string Orange = "FFC000";
        public const string Yellow = "FFFF00";
        public const string LightGreen = "92D050";
        public const string Green = "00B050";
        public const string LightBlue = "00B0F0";
        public const string Blue = "0070C0";
        public const string DarkBlue = "002060";
        public const string Purple = "7030A0";
        public const string DefaultCustomColor = "FFFFFF";
    }
}
