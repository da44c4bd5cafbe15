/*
 * Maps an EditActionRenameField to its request model, carrying the old name, the new name and the
 * picklist value map over as they are. Any other edit action type raises ArgumentException rather
 * than returning null.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using GARLETOR.ApiClientSDK.GS.Models.TmService;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    public class RequestEditActionRenameFieldFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            if (action is EditActionRenameField renameFieldEditAction)
            {
                return new RequestEditActionRenameField
                {
                    FromName = renameFieldEditAction.FromName,
                    ToName = renameFieldEditAction.ToName,
                    PicklistValueMap = renameFieldEditAction.PicklistValueMap
                };
            }

            throw new ArgumentException("action not supported");
        }
    }
}
