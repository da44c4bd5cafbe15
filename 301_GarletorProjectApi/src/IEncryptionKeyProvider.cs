/*
 * Declares lookup of an encryption key by server and instance id.
 */
using System;

namespace Garletor.ProjectApi
{
	public interface IEncryptionKeyProvider
	{
		string GetEncryptionKey(Uri server, string instanceId);
	}
}
