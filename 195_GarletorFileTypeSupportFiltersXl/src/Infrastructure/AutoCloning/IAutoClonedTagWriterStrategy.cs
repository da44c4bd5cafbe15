/*
 * Declares a single strategy method that writes one bilingual tag pair; each implementation
 * chooses how.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning
{
    internal interface IAutoClonedTagWriterStrategy
    {
        void Write(ITagPair tagPair);
    }
}
