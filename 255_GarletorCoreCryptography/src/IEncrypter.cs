/*
 * A disposable contract for string encryption, decryption and hashing.
 */
using System;

namespace Garletor.Core.Cryptography
{
	public interface IEncrypter : IDisposable
	{
		string Encrypt(string plainText);

		string Decrypt(string encryptedText);

		string Hash(string text);
	}
}
