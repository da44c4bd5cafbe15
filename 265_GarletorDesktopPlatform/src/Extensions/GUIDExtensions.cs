using System;
using System.Text.RegularExpressions;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class GUIDExtensions
    {
		/// <remarks>
		/// If the shortened hexString is not a suitable Guid (wrong length or not proper GUID hex characters),
		/// an ArgumentException will be thrown.
		/// </remarks>
        public static Guid ToGuid(this string hexString)
        {
            // At most 32 hex digits; an empty string fails the regex.
            if ((hexString.Length > 32) || 
                (!Regex.IsMatch(hexString, @"\A\b[0-9a-fA-F]+\b\Z")))
                throw new ArgumentException("Invalid id", "hexString");

            // For example, "1a2b" becomes "1a2b" followed by 28 'f' characters.
            hexString = hexString.PadRight(32, 'f'); //Pad the shortened hexString back to its original length (eg a 10 char hexString becomes a 32 char hexString)
            // The positions account for earlier inserts, giving an 8-4-4-4-12 layout.
            hexString = hexString.Insert(8, "-").Insert(13, "-").Insert(18, "-").Insert(23, "-"); //Insert the proper - characters for a guid

            return new Guid(hexString);
        }

        public static string ToId(this Guid guid, int length = 24)
        {
            var guidText = guid.ToString();
            guidText = guidText.Replace("-", "");
            // A length greater than 32 throws, because the text without dashes has 32 characters;
            // the default is the 24 characters of a Mongo id.
            return guidText.Substring(0, length);
        }
    }
}
