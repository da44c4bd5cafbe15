using System.Text.RegularExpressions;

namespace Garletor.AppStoreIntegration.Extensions
{
    ///<inheritdoc/>
    public static class StringExtensions
    {
        /// <summary>
        /// Removes prefix "Index" added by Studio to duplicates in case of folders downloaded from app store
        /// </summary>
        /// <param name="name">Folder paths</param>
        /// <returns>Folder path without duplicates</returns>
        public static string NormalizeRepositoryName(this string name)
        {
            // Only a leading "(n)" and the whitespace after it are removed: "(2) Foo" gives "Foo",
            // while "Foo (2)" stays. Null input throws.
            var result =  Regex.Replace(name, @"^\(\d+\)\s*", "");
            return result;
        }
    }
}
