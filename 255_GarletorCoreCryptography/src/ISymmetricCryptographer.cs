/*
 * Adds string key generation and key import to the encrypter contract.
 */
namespace Garletor.Core.Cryptography
{
	public interface ISymmetricCryptographer : IEncrypter
	{
		string GenerateKey();

		ISymmetricCryptographer ImportSymmetricKey(string symmetricKey);
	}
}
