/*
 * Extends the encrypter contract with RSA key generation, JSON key import and export of the
 * current key parameters.
 */
namespace Garletor.Core.Cryptography
{
	public interface IAsymmetricCryptographer : IEncrypter
	{
		IAsymmetricCryptographer ImportAsymmetricKeys(string rsaJsonKey);

		(RSAParametersJson publicParameters, RSAParametersJson privateParameters) GetImportedPublicPrivateKeys();

		IAsymmetricCryptographer GeneratePublicPrivateKeys();
	}
}
