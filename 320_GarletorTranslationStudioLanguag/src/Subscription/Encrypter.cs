using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioSubscription;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Cryptography;
using System;
using System.Threading;
using System.Threading.Tasks;
using ISymmetricCryptographer = Garletor.Core.Cryptography.ISymmetricCryptographer;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    internal class Encrypter : IEncrypter
    {
        private readonly SymmetricCryptographer _symmetricCrypto;
        private readonly AsymmetricCryptographer _asymmetricCrypto;
        private readonly ISymmetricCryptographer _customCrypto;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly ILogger<Encrypter> _log;

        public Encrypter(IApiClientBuilder apiClientBuilder, ILogger<Encrypter> log)
        {
            _symmetricCrypto = new SymmetricCryptographer();
            _asymmetricCrypto = new AsymmetricCryptographer();
            _customCrypto = new SymmetricCryptographer();

            _apiClientBuilder = apiClientBuilder;
            _log = log;
        }

        /// <summary>
        /// Establishes a new end-to-end encryption session as per the algorithm below.
        /// 1) Request a new session from the server and receive a session id and the server's public key.
        /// 2) Generate a new symmetric key, encrypt it with the server's public key and use it to request
        ///    the encrypted session key.
        /// 3) Decrypt the encrypted session key using the generated symmetric key, which only exists in memory.
        /// </summary>
        /// <param name="accountId">The account id the encryption session is established for.</param>
        /// <param name="baseUrl">The base url to send the establish request.</param>
        /// <returns>The encryption context holding the session id and the session key.</returns>
        public async Task<EncryptionContext> EstablishSessionAsync(string accountId, string baseUrl)
        {
            var encryptionContext = new EncryptionContext();
            var encryptionService = GetEncryptionService(encryptionContext, accountId, baseUrl);

            // 1) Initializing a new encryption session and requesting a new session id
            var response = await encryptionService.GeneratePublicKeyAsync(CancellationToken.None);

            var key = _symmetricCrypto.GenerateKey();

            encryptionContext.SessionId = response.SessionId;

            _asymmetricCrypto.ImportAsymmetricKeys((string)response.PublicKey);

            // 2) Request a new session key using the key here as the message to be encrypted.
            var encryptedKey = _asymmetricCrypto.Encrypt(key);
            var encryptedSessionKey = await RetrieveEncryptedSessionKeyAsync(encryptedKey, encryptionService);

            // 3) Decrypts the session key using the generated key
            _symmetricCrypto.ImportSymmetricKey(key);
            encryptionContext.SessionKey = _symmetricCrypto.Decrypt(encryptedSessionKey);

            return encryptionContext;
        }

        public string DecryptWithinSession(string toDecrypt, EncryptionContext encryptionContext)
        {
            return _symmetricCrypto.ImportSymmetricKey(encryptionContext.SessionKey).Decrypt(toDecrypt);
        }

        public string Encrypt(string plainText, out string header)
        {
            header = _customCrypto.GenerateKey();
            _customCrypto.ImportSymmetricKey(header);

            return _customCrypto.Encrypt(plainText);
        }

        public string Decrypt(string encryptedText, string header)
        {
            _customCrypto.ImportSymmetricKey(header);
            return _customCrypto.Decrypt(encryptedText);
        }

        private async Task<string> RetrieveEncryptedSessionKeyAsync(string encryptedKey, IEncryptionService encryptionService)
        {
            var result = string.Empty;
            try
            {
                result = await encryptionService.RetrieveEncryptedSessionKeyAsync(encryptedKey, CancellationToken.None);
            }
            catch (Exception exception)
            {
                _log.LogWarning(exception: exception, message: "Session error");
            }

            return result;
        }

        private IEncryptionService GetEncryptionService(EncryptionContext encryptionContext, string accountId, string baseUrl)
        {
            return _apiClientBuilder.CreateConfigurator()
                .WithBaseUrl(baseUrl)
                .WithEncryption(encryptionContext)
                .WithMultiTenant(accountId)
                .GetClient<IEncryptionService, EncryptionService>();
        }
    }
}
