/*
 * Declares a context that builds a terminology search for a source and target culture pair, names
 * termbase indexes per culture, and reports termbase presence.
 */
using System.Globalization;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.Verification.Api
{
    [System.Obsolete("This API is deprecated and will be removed in a future version.")]
    public interface ITermVerifierContext
    {
        ITerminologySearch CreateTermRecognitionEngine(CultureInfo source, CultureInfo target, int minMatch);
        string GetTermbaseIndexName(string cultureName);
        bool HasTermbase { get; }
    }
}
