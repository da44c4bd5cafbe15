/*
 * Converts strings between plain text and cipher text in both directions.
 */
namespace Garletor.Desktop.Platform.Encryption
{
	public interface IEncryptionProvider
	{
		string Decrypt( string cipherText );
		string Encrypt( string plainText );
	}
}
