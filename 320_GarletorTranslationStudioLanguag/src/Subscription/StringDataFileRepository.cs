/*
 * Reads, writes and deletes one fixed file, subscription.sdllic, under the versioned user
 * application data folder, as raw text.
 */
using System.IO;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    internal class StringDataFileRepository : IFileSystemRepository<string>
    {
        private static readonly string SubscriptionFilePath = Path.Combine(VersionedPaths.UserAppDataPath, "subscription.sdllic");

        public void SerializeContent(string fileContent)
        {
            File.WriteAllText(SubscriptionFilePath, fileContent);
        }

        public string ReadContent()
        {
            // Returns null when the file is absent, which the encrypted repository treats as no
            // data.
            return !File.Exists(SubscriptionFilePath)
                ? null
                : File.ReadAllText(SubscriptionFilePath);
        }

        public void DeleteFile()
        {
            if (!File.Exists(SubscriptionFilePath))
            {
                return;
            }

            // Reached only when the file exists. A missing file is a silent no-op.
            File.Delete(SubscriptionFilePath);
        }
    }
}
