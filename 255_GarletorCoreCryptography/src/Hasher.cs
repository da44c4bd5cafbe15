/*
 * Hashes base64-encoded input with SHA-256 and returns lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Garletor.Core.Cryptography
{
	public abstract class Hasher
	{
		public virtual string Hash(string text)
		{
			// Hash.
			using (var hasher = SHA256.Create())
			{
				// The input must be base64, not plain text; the 32 digest bytes become 64 hex
				// characters.
				byte[] data = hasher.ComputeHash(Convert.FromBase64String(text));

				// Byte to string.
				var builder = new StringBuilder();
				for (int i = 0; i < data.Length; i++)
				{
					builder.Append(data[i].ToString("x2"));
				}
				return builder.ToString();
			}
		}
	}
}
