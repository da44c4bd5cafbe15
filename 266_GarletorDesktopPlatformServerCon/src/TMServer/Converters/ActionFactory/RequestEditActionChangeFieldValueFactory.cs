/*
 * Turns a translation memory edit action that changes a field value into the request object the TM
 * service client sends. The field's name, its value type as text and its string form as the only
 * value are copied, and EntityConverters.Convert maps the edit mode. Any other action type raises
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.ActionFactory
{
    public class RequestEditActionChangeFieldValueFactory : RequestEditActionFactory
    {
        /// <inheritdoc/>
        public override IRequestEditAction GetAction(EditAction action)
        {
            if (action is EditActionChangeFieldValue editAction)
            {
                return new RequestEditActionChangeFieldValue
                {
                    Field = new RequestField
                    {
                        Name = editAction.FieldValue.Name,
                        Type = editAction.FieldValue.ValueType.ToString(),
                        Values = new List<string> { editAction.FieldValue.ToString() }
                    },
                    Mode = EntityConverters.Convert(editAction.Mode)
                };
            }

            throw new ArgumentException("action not supported");
        }
    }
}
