/*
 * Project setup listing content types and language pairs; each Add method takes a name or two
 * Language values and returns the entry.
 */
namespace Garletor.PackageApi
{
    using Garletor.Core.Globalization;

    public interface IConfiguration : IPackageObject
    {
        IContentType[] ContentTypes
        {
            get;
        }

        ILanguagePair[] LanguagePairs
        {
            get;
        }

        IContentType AddContentType(string Name);

        ILanguagePair AddLanguagePair(Language sourceLanguage, Language targetLanguage);
    }
}
