/*
 * Source and target Language pair, used by configurations and translation memories.
 */
namespace Garletor.PackageApi
{
    using Garletor.Core.Globalization;

    public interface ILanguagePair : IPackageObject
    {
        Language SourceLanguage
        {
            get;
            set;
        }

        Language TargetLanguage
        {
            get;
            set;
        }
    }
}
