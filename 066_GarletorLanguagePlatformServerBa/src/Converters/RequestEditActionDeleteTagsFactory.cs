/*
 * Maps an EditActionDeleteTags to its request form by passing its DeleteTagsAction value straight
 * through. Null or any other action type raises ArgumentException.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk.Model;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    public class RequestEditActionDeleteTagsFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            // No conversion is applied to the tag action value.
            if (action is EditActionDeleteTags actionDeleteTags)
                return new RequestEditActionDeleteTags()
                {
                    DeleteTagsAction = actionDeleteTags.DeleteTagsAction,
                };

            throw new ArgumentException("action not supported");
        }
    }
}
