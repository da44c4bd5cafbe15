using Newtonsoft.Json;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    /// <summary>
    /// Provides persistence and retrieval functionality of the studio subscription data.
    /// Encrypts when persisting and decrypts when getting.
    /// </summary>
    internal class EncryptedSubscriptionRepository : IRepository<Data.StudioSubscriptionData>
    {
        internal const string Delimiter = "\u001E\u001F";
        private readonly IEncrypter _encrypter;
        private readonly IRepository<string> _repository;

        public EncryptedSubscriptionRepository(IRepository<string> repository, IEncrypter encrypter)
        {
            _repository = repository;
            _encrypter = encrypter;
        }

        public Data.StudioSubscriptionData Get()
        {
            string subscriptionContent = _repository.Get();

            if (string.IsNullOrEmpty(subscriptionContent))
            {
                return null;
            }

            // The content that will be decrypted
            // should be in a format 'key DELIMITER content'
            string[] data = subscriptionContent.Split(new string[] { Delimiter }, System.StringSplitOptions.None);

            // If the content of the file
            // is not in the corect format (key + encrypted text),
            // it might have been corrupted or modified outside the context of this extension.
            if (data.Length < 2)
            {
                return null;
            }

            string json = _encrypter.Decrypt(data[1], data[0]);
            return JsonConvert.DeserializeObject<Data.StudioSubscriptionData>(json);
        }

        public void Persist(Data.StudioSubscriptionData item)
        {
            string json = JsonConvert.SerializeObject(item);
            string encryptedJson = _encrypter.Encrypt(plainText: json, header: out string publicKey);

            // we need to save the key along with the encrypted text
            // so we can properly decrypt the content when needed
            _repository.Persist(publicKey + Delimiter + encryptedJson);
        }

        public void Remove()
        {
            _repository.Remove();
        }
    }
}
