/*
 * One termbase entry linking a Language to an index name.
 */
namespace Garletor.PackageApi
{
    using Garletor.Core.Globalization;

    public interface ITermbaseIndexMapping
    {
        Language Language
        {
            get;
            set;
        }

        string Index
        {
            get;
            set;
        }
    }
}
