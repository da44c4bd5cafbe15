/*
 * Decorates a string file repository so that subscription data is stored as encrypted JSON.
 * Writing serializes with Json.NET, encrypts, then hands the text down. Reading runs the steps in
 * reverse. Deletion is passed straight through.
 */
using Newtonsoft.Json;
using Garletor.TranslationStudio.LanguageCloud.Subscription.Data;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
	internal class EncryptedSubscriptionDataFileRepository : IFileSystemRepository<StudioSubscriptionData>
	{
		private readonly IFileSystemRepository<string> _fileSystemRepository;
		private readonly IEncrypter _encrypter;

		public EncryptedSubscriptionDataFileRepository(IFileSystemRepository<string> fileSystemRepository, IEncrypter encrypter)
		{
			_fileSystemRepository = fileSystemRepository;
			_encrypter = encrypter;
		}

		public void DeleteFile()
		{
			_fileSystemRepository.DeleteFile();
		}

		public StudioSubscriptionData ReadContent()
		{
			var encryptedData = _fileSystemRepository.ReadContent();

			// A missing or empty file returns null without calling Decrypt, so callers must handle
			// a null result.
			if (string.IsNullOrEmpty(encryptedData))
			{
				return null;
			}

			var plainData = _encrypter.Decrypt(encryptedData);

			var subscriptionData = JsonConvert.DeserializeObject<StudioSubscriptionData>(plainData);

			return subscriptionData;

		}

		public void SerializeContent(StudioSubscriptionData contentData)
		{
			// A null contentData serializes to the text "null", which is still encrypted and
			// written. Reading it back yields null.
			var plainData = JsonConvert.SerializeObject(contentData);

			var encryptedData = _encrypter.Encrypt(plainData);

			_fileSystemRepository.SerializeContent(encryptedData);
		}
	}
}
