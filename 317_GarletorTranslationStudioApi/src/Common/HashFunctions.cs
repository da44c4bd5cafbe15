/*
 * Hashes the UTF-8 bytes of a string with SHA-256 and returns the 32-byte digest as Base64 text,
 * which is always 44 characters long.
 */
using System.Security.Cryptography;
using System.Text;

namespace Garletor.TranslationStudio.Api.Common
{
    internal static class HashFunctions
    {
        public static string GetSHA256HashCode(string str)
        {
            using (var sha = SHA256.Create())
            {
                var bytes = Encoding.UTF8.GetBytes(str);
                sha.ComputeHash(bytes);
                return System.Convert.ToBase64String(sha.Hash);
            }
        }
    }
}
