using System;

namespace Garletor.Core.Package
{
    /// <summary>
    /// Extensions for a package project
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Converts a string to a guid
        /// </summary>
        /// <param name="hexString">The id to convert</param>
        /// <returns>A guid representation</returns>
        /// <exception cref="ArgumentException">Invalid id</exception>
        public static Guid ToGuid(this string hexString)
        {
            // Ids longer than 32 hex digits cannot fit in a guid, and the regex rejects empty
            // input and any non-hex character.
            if ((hexString.Length > 32) ||
                !System.Text.RegularExpressions.Regex.IsMatch(hexString, @"\A\b[0-9a-fA-F]+\b\Z"))
            {
                throw new ArgumentException(@"Invalid id", nameof(hexString));
            }
            // Short ids are padded with 'f' up to 32 digits, so "1a2b" becomes
            // "1a2bffff-ffff-ffff-ffff-ffffffffffff".
            var paddedHexString = hexString.PadRight(32, 'f');
            // Each insert shifts later positions by one, which gives the 8-4-4-4-12 layout the
            // Guid constructor expects.
            paddedHexString = paddedHexString.Insert(8, "-")
                .Insert(13, "-")
                .Insert(18, "-")
                .Insert(23, "-");

            return new Guid(paddedHexString);
        }

        /// <summary>
        /// Converts a guid to an id
        /// </summary>
        /// <param name="guid">The guid to convert</param>
        /// <param name="length">The length of the id</param>
        /// <returns>The associated id</returns>
        public static string ToId(this Guid guid, int length)
        {
            var guidString = guid.ToString();
            guidString = guidString.Replace("-", "");
            // Length must be between 0 and 32, otherwise Substring throws. ToGuid reverses this
            // only when the dropped tail was all 'f'.
            return guidString.Substring(0, length);
        }
    }
}
