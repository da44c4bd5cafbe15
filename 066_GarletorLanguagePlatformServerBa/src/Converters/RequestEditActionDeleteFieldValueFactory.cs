/*
 * Maps an EditActionDeleteFieldValue to its request form, copying its field names into a list.
 * Null or any other action type throws ArgumentException.
 */
using System;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk.Model;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    public class RequestEditActionDeleteFieldValueFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            // ToList builds a new list, so the request does not hold the action's own collection.
            if (action is EditActionDeleteFieldValue actionDeleteFieldValue)
                return new RequestEditActionDeleteFieldValue()
                {
                    FieldNames = actionDeleteFieldValue.FieldNames.ToList(),
                };

            throw new ArgumentException("action not supported");
        }
    }
}
