/*
 * Builds unpadded base64url strings from random bytes or arbitrary buffers, and computes SHA-256
 * hashes of ASCII-encoded text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
{
    public class LoginGeneratorsHelper : ILoginGeneratorsHelper
    {
        /// <summary>
        /// Returns unpadded base64url of length random bytes. For example, 32 bytes encode to 44
        /// base64 characters ending in one '=', which leaves 43 characters.
        /// </summary>
        public string RandomDataBase64url(uint length)
        {
            var rng = new RNGCryptoServiceProvider();
            var bytes = new byte[length];
            rng.GetBytes(bytes);
            return Base64urlencodeNoPadding(bytes);
        }

        public byte[] Sha256(string inputStirng)
        {
            // ASCII encoding turns every non-ASCII character into '?', so inputs that differ only
            // there hash the same.
            var bytes = Encoding.ASCII.GetBytes(inputStirng);
            var sha256 = new SHA256Managed();
            return sha256.ComputeHash(bytes);
        }

        public string Base64urlencodeNoPadding(byte[] buffer)
        {
            var base64 = Convert.ToBase64String(buffer);

            // Converts base64 to base64url.
            base64 = base64.Replace("+", "-");
            base64 = base64.Replace("/", "_");
            // Strips padding.
            base64 = base64.Replace("=", "");
            return base64;
        }
    }
}
