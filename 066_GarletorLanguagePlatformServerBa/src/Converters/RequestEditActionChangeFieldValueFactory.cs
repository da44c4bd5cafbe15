/*
 * Turns an EditActionChangeFieldValue into the request model the service SDK sends, copying the
 * field's name, its value type as text and its value. Any other action type, or null, fails the
 * pattern match and raises ArgumentException.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk.Model;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    public class RequestEditActionChangeFieldValueFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            if (action is EditActionChangeFieldValue actionChangeFieldValue)
                return new RequestEditActionChangeFieldValue()
                {
                    Field = new RequestField()
                    {
                        Name = actionChangeFieldValue.FieldValue.Name,
                        Type = actionChangeFieldValue.FieldValue.ValueType.ToString(),
                        Values = new System.Collections.Generic.List<string>() { actionChangeFieldValue.FieldValue.ToString() },
                    },
                    Mode = EntityConverters.Convert(actionChangeFieldValue.Mode),
                };

            throw new ArgumentException("action not supported");
        }
    }
}
