/*
 * Adapts a synchronous translation source to the asynchronous interface by forwarding each call to
 * the wrapped instance, reading its details fresh on every access.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Core.MatchRepair.Core;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.MatchRepair
{
    /// <summary>
    /// This class will wrap ITranslationSources, making them ITranslationSourceAsync.
    /// </summary>
    internal class TranslationSourceWrapper : ITranslationSourceAsync
    {
        readonly ITranslationSource _source;

        public TranslationSourceWrapper(ITranslationSource source)
        {
            _source = source;
        }

        public TranslationSourceDetails Details
        {
            get { return _source.Details; }
        }

        public Task<List<TranslationSourceProposal>> GetTranslationsAsync(List<Token> sourceTokens, TranslationPurpose purpose,
            bool completeTranslationsOnly)
        {
            // The lookup runs synchronously on the caller's thread and an already-completed task
            // is returned, so exceptions surface directly at the call rather than inside the task.
            return Task.FromResult(_source.GetTranslations(sourceTokens, purpose, completeTranslationsOnly));
        }
    }
}
