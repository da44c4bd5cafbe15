/*
 * Declares file storage for one value of type T: write it, read it back or delete the file.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    internal interface IFileSystemRepository<T>
    {
        void SerializeContent(T contentData);

        T ReadContent();

        void DeleteFile();
    }
}
