/*
 * Maps an EditActionDeleteAllFieldValues to its request form, carrying only the DeleteSystemFields
 * flag. A null or different action type fails the pattern match and raises ArgumentException.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk.Model;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    public class RequestEditActionDeleteAllFieldValuesFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            if (action is EditActionDeleteAllFieldValues actionDeleteFieldValue)
                return new RequestEditActionDeleteAllFieldValues()
                {
                    DeleteSystemFields = actionDeleteFieldValue.DeleteSystemFields,
                };
            

            throw new ArgumentException("action not supported");
        }
    }
}
