/*
 * Maps an EditActionSearchReplace to its request model. The target flag, case flag, search pattern
 * and replacement pattern are assigned directly. Any other edit action type raises
 * ArgumentException.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using GARLETOR.ApiClientSDK.GS.Models.TmService;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    public class RequestEditActionSearchReplaceFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            if (action is EditActionSearchReplace searchReplaceAction)
            {
                // PatternType is the only property passed through EntityConverters.Convert; every
                // other property is assigned unchanged.
                return new RequestEditActionSearchReplace
                {
                    ApplyToTarget = searchReplaceAction.ApplyToTarget,
                    IgnoreCase = searchReplaceAction.IgnoreCase,
                    SearchPattern = searchReplaceAction.SearchPattern,
                    ReplacementPattern = searchReplaceAction.ReplacementPattern,
                    PatternType = EntityConverters.Convert(searchReplaceAction.PatternType)
                };
            }

            throw new ArgumentException("action not supported");
        }
    }
}
