using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.MatchRepair.Core
{
    /// <summary>
    /// Supplies translation proposals for a list of source tokens.
    /// </summary>
    public interface ITranslationSource
    {
        /// <summary>
        /// Get general details about this translation source. Usually this is the
        /// setting configured in the providers file, including things like the
        /// provider type and name.
        /// </summary>
        TranslationSourceDetails Details { get; }

        /// <summary>
        /// Given a list of tokens from a source segment, return a list of
        /// possible translation source segment proposals.
        /// </summary>
        /// <param name="sourceTokens"></param>
        /// <param name="purpose"></param>
        /// <param name="completeTranslationsOnly">Used for getting committed segments</param>
        /// <returns></returns>
        List<TranslationSourceProposal> GetTranslations(List<Token> sourceTokens, TranslationPurpose purpose, bool completeTranslationsOnly);
    }
}
