/*
 * Same shape as the .NET ProtectedData methods, taking data, optional entropy and a scope;
 * Unprotect needs the entropy and scope used to protect.
 */
using System.Security.Cryptography;

namespace Garletor.Desktop.Platform.Interfaces
{
	public interface IProtectedData
	{
		byte[] Protect(byte[] userData, byte[] optionalEntropy, DataProtectionScope scope);

		byte[] Unprotect(byte[] userData, byte[] optionalEntropy, DataProtectionScope scope);
	}
}
