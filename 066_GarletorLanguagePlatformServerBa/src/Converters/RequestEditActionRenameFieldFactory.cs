/*
 * Maps an EditActionRenameField to a rename request holding the old and new field names and the
 * picklist value map. Null or other action types throw ArgumentException.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk.Model;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    public class RequestEditActionRenameFieldFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            // Unlike the field-change and search-replace factories, no value here passes through
            // EntityConverters.
            if (action is EditActionRenameField actionRenamedField)
                return new RequestEditActionRenameField()
                {
                    FromName = actionRenamedField.FromName,
                    ToName = actionRenamedField.ToName,
                    PicklistValueMap = actionRenamedField.PicklistValueMap
                };

            throw new ArgumentException("action not supported");
        }
    }
}
