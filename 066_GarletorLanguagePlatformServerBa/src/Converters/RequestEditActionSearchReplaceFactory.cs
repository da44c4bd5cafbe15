/*
 * Maps an EditActionSearchReplace to a search-and-replace request, copying the target flag, case
 * setting and both patterns, and converting the pattern type through EntityConverters. Null or
 * other action types throw ArgumentException.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk.Model;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    public class RequestEditActionSearchReplaceFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            // ApplyToTarget, IgnoreCase and both patterns are copied unchanged; only PatternType
            // goes through a conversion.
            if (action is EditActionSearchReplace actionSearchReplace)
                return new RequestEditActionSearchReplace()
                {
                    ApplyToTarget = actionSearchReplace.ApplyToTarget,
                    IgnoreCase = actionSearchReplace.IgnoreCase,
                    SearchPattern = actionSearchReplace.SearchPattern,
                    ReplacementPattern = actionSearchReplace.ReplacementPattern,
                    PatternType = EntityConverters.Convert(actionSearchReplace.PatternType),
                };

            throw new ArgumentException("action not supported");
        }
    }
}
