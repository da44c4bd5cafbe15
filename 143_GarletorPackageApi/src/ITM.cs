/*
 * Base for translation memories listing language pairs; AddLanguagePair takes an existing pair.
 */
namespace Garletor.PackageApi
{
    public interface ITM : IPackageObject
    {
        ILanguagePair[] LanguagePairs
        {
            get;
        }
     
        void AddLanguagePair(ILanguagePair languagePair);

    }
}
