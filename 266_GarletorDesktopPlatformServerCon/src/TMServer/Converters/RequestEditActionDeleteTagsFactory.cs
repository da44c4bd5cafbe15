/*
 * Maps an EditActionDeleteTags to its request model and throws ArgumentException for any other
 * edit action type.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using GARLETOR.ApiClientSDK.GS.Models.TmService;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    public class RequestEditActionDeleteTagsFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            if (action is EditActionDeleteTags deleteTagsEditAction)
            {
                // The explicit cast carries the enum's numeric value across, so both
                // DeleteTagsAction enums must keep the same numbers for the same members.
                return new RequestEditActionDeleteTags { DeleteTagsAction = (GARLETOR.ApiClientSDK.GS.Models.TmService.DeleteTagsAction)deleteTagsEditAction.DeleteTagsAction };
            }

            throw new ArgumentException("action not supported");
        }
    }
}
