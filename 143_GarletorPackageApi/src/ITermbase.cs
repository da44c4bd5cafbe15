/*
 * Base for termbases mapping Language values to index names through AddTermbaseIndexMapping.
 */
namespace Garletor.PackageApi
{
    using Garletor.Core.Globalization;

    public interface ITermbase : IPackageObject
    {
        ITermbaseIndexMapping[] TermbaseIndexMappings
        {
            get;
        }

        void AddTermbaseIndexMapping(Language language, string index);
    }
}
