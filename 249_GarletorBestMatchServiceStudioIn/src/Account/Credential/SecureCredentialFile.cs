/*
 * Stores a CredentialData on disk as JSON encrypted by an IEncryptionProvider, at the path from
 * Constants.CredentialsFilePath. Persist serializes, encrypts and writes; Read reads, decrypts and
 * deserializes; Clear deletes the file. All three take one static lock, so even separate instances
 * never interleave file access. Read never throws: a missing file returns null, and any failure
 * while reading, decrypting or parsing is logged as a warning and also returns null.
 */
using System;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.Desktop.Platform.Encryption;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential
{
    public class SecureCredentialFile : ICredentialStorage
    {
        private readonly IFile _file;
        private readonly IEncryptionProvider _encryption;
        private readonly string _filePath;
        private readonly ILogger<SecureCredentialFile> _log;

        private static readonly byte[] _key = new byte[]
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        // Prevents parallel access to the file and out of sync credentials on save
        private static readonly object FileAccessLock = new object();

        public SecureCredentialFile(IFile file, ILogger<SecureCredentialFile> logger)
        {
            // The provider is built once per instance and reused for every encrypt and decrypt
            // call.
            _encryption = EncryptionProvider.Get(_key);
            _filePath = Constants.CredentialsFilePath;
            _log = logger;
            _file = file;
        }

        public void Clear()
        {
            lock (FileAccessLock)
            {
                // Deleting only when the file exists makes Clear a no-op when there is nothing
                // stored.
                if (_file.Exists(_filePath))
                {
                    _file.Delete(_filePath);
                }
            }
        }

        public void Persist(CredentialData credential)
        {
            lock (FileAccessLock)
            {
                var plainText = JsonConvert.SerializeObject(credential);
                var encryptedString = _encryption.Encrypt(plainText);

                // Replaces the whole file, so nothing from an earlier credential is kept or
                // merged.
                _file.WriteAllText(_filePath, encryptedString);
            }
        }

        public CredentialData? Read()
        {
            try
            {
                lock (FileAccessLock)
                {
                    var plainText = ReadFileData();

                    // Null here means no file was found; deserializing JSON null text would also
                    // give null.
                    if (plainText != null)
                    {
                        _log.LogInformation("Credential data loaded");
                        return JsonConvert.DeserializeObject<CredentialData>(plainText);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised inside the lock are caught as well, so callers treat
                // unreadable data the same as no data.
                _log.LogWarning(ex, "Error reading cloud credentials");
            }

            return null;
        }

        /// <summary>
        /// Has no locking of its own, so it must only be called while FileAccessLock is held, as
        /// Read does.
        /// </summary>
        private string? ReadFileData()
        {
            if (!_file.Exists(_filePath))
            {
                _log.LogInformation("No credentials to read");
                return null;
            }

            var encryptedString = _file.ReadAllText(_filePath);
            var plainText = _encryption.Decrypt(encryptedString);

            return plainText;
        }

    }
}
