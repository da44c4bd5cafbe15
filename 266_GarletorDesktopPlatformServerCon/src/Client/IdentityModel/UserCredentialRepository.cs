/*
 * Keeps an in-memory map from server id to credentials, which the constructor loads once from an
 * encrypted JSON file and which is written back whole after each change. Load reads the file,
 * decrypts it with the encryption provider and deserializes it. A missing file, a missing folder
 * or any other error leaves an empty map. RemoveServer, ClearServerCredentials and SetCredentials
 * change the dictionary, then call Save, which serializes, encrypts, creates the folder if needed
 * and overwrites the file. A key holding null marks a known server with no stored credentials,
 * which is why IsServerPersisted and AreCredentialsPersisted can give different answers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.Desktop.Platform.Encryption;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
	internal class UserCredentialRepository : IUserCredentialRepository
	{
		private readonly IFile _file;
		private readonly IDirectory _directory;
		private readonly IEncryptionProvider _encryption;
		private readonly ILogger<UserCredentialRepository> _log;
		/// <summary>
		/// Load assigns this in each of its branches, so it is set before any other member runs.
		/// </summary>
		private Dictionary<string, UserCredentials> _credentials;

		private const string ServersFile = "Servers.bin";

		public UserCredentialRepository(
			IFile file, 
			IDirectory directory,
			IEncryptionProvider encryption,
			ILogger<UserCredentialRepository> logger)
		{
			_file = file;
			_directory = directory;
			_encryption = encryption;
			_log = logger;
			Load();
		}

		public bool AreCredentialsPersisted(string serverId)
		{
			if (!_credentials.TryGetValue(serverId, out var userCredentials))
			{
				return false;
			}

			// A key kept by ClearServerCredentials holds null, so the server counts as known but
			// without credentials.
			return userCredentials is not null;
		}

		public IDictionary<string, UserCredentials> GetAllCredentials()
		{
			return new ReadOnlyDictionary<string, UserCredentials>(_credentials);
		}

		public UserCredentials GetCredentials(string serverId)
		{
			// Gives null both for an unknown id and for a cleared entry.
			_credentials.TryGetValue(serverId, out var userCredentials);
			return userCredentials;
		}

		public bool IsServerPersisted(string serverId)
		{
			return _credentials.ContainsKey(serverId);
		}

		public void RemoveAllCredentials()
		{
			_credentials.Clear();
			// The file is deleted directly rather than saved as an empty map.
			_file.Delete(Path.Combine(GetPath(), ServersFile));
		}

		public void RemoveServer(string serverId)
		{
			_credentials.Remove(serverId);
			Save();
		}

		public void ClearServerCredentials(string serverId)
		{
			if (_credentials.ContainsKey(serverId))
			{
				// Keeps the key, so IsServerPersisted stays true while AreCredentialsPersisted
				// turns false; unknown ids are ignored and nothing is written.
				_credentials[serverId] = null;
				Save();
			}
		}

		public void SetCredentials(string serverId, UserCredentials credentials)
		{
			// The indexer adds a new id or overwrites an existing one.
			_credentials[serverId] = credentials;
			Save();
		}

		public void Load()
		{
			try
			{
				var encryptedString = _file.ReadAllText(Path.Combine(GetPath(), ServersFile));
				var decryptedString = _encryption.Decrypt(encryptedString);
				_credentials = JsonConvert.DeserializeObject<Dictionary<string, UserCredentials>>(decryptedString);
			}
			catch (FileNotFoundException)
			{
				_credentials = new Dictionary<string, UserCredentials>();
			}
			catch (DirectoryNotFoundException)
			{
				_credentials = new Dictionary<string, UserCredentials>();
			}
			catch (Exception e)
			{
				// Decryption or JSON errors are logged, and any stored data is replaced by an
				// empty map in memory.
				_log.LogError(e, "Error reading GS servers");
				_credentials = new Dictionary<string, UserCredentials>();
			}
		}

		private void Save()
		{
			var serverString = JsonConvert.SerializeObject(_credentials, Formatting.Indented);
			var encryptedString = _encryption.Encrypt(serverString);
			// The folder is only created when saving, so before the first save Load takes the
			// not-found branches.
			var folder = CreateCredentialsFolder();
			_file.WriteAllText(Path.Combine(folder, ServersFile), encryptedString);
		}

		private string CreateCredentialsFolder()
		{
			var path = GetPath();
			if (!_directory.Exists(path))
			{
				_directory.CreateDirectory(path);
			}
			return path;
		}

		private static string GetPath()
		{
			return Path.Combine(VersionedPaths.CompanyAppDataPath, "Platform", "Identity", "TelvoDex.exe");
		}
	}
}
