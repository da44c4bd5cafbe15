/*
 * Maps an EditActionDeleteFieldValue to its request model by copying its field names into a list;
 * any other edit action raises ArgumentException.
 */
using System;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using GARLETOR.ApiClientSDK.GS.Models.TmService;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    public class RequestEditActionDeleteFieldValueFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            if (action is EditActionDeleteFieldValue deleteFieldValueEditAction)
            {
                // ToList builds a new list from FieldNames; a null FieldNames makes ToList throw
                // ArgumentNullException.
                return new RequestEditActionDeleteFieldValue { FieldNames = deleteFieldValueEditAction.FieldNames.ToList() };
            }

            throw new ArgumentException("action not supported");
        }
    }
}
