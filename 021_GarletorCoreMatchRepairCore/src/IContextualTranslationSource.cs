using System.Collections.Generic;

namespace Garletor.Core.MatchRepair.Core
{
    /// <summary>
    /// A translation source that can also use the source and target text before and after the
    /// requested text.
    /// </summary>
    public interface IContextualTranslationSource : ITranslationSource
    {
        /// <summary>
        /// Returns a list of translation source proposals based on the specified
        /// source text and context.
        /// </summary>
        /// <param name="sourceText"></param>
        /// <param name="sourcePreContext"></param>
        /// <param name="sourcePostContext"></param>
        /// <param name="targetPreContext"></param>
        /// <param name="targetPostContext"></param>
        /// <returns></returns>
        List<TranslationSourceProposal> GetContextualTranslations(
            string sourceText, 
            string sourcePreContext, string sourcePostContext,
            string targetPreContext, string targetPostContext);
    }
}
