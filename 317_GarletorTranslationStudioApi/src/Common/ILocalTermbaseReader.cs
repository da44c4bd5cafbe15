/*
 * Declares a reader that builds an ITerminologyProvider from a file path.
 */
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Api.Common
{
    public interface ILocalTermbaseReader
    {
        ITerminologyProvider ReadTerminologyProvider(string filePath);
    }
}
