/*
 * Maps a translation memory edit action that deletes all field values onto the matching request
 * object, carrying over only the flag for deleting system fields; any other action type raises
 * ArgumentException.
 */
using System;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.ActionFactory
{
    public class RequestEditActionDeleteAllFieldValuesFactory : RequestEditActionFactory
    {
        /// <inheritdoc/>
        public override IRequestEditAction GetAction(EditAction action)
        {
            if (action is EditActionDeleteAllFieldValues editAction)
            {
                return new RequestEditActionDeleteAllFieldValues
                {
                    DeleteSystemFields = editAction.DeleteSystemFields,
                };
            }

            throw new ArgumentException("action not supported");
        }
    }
}
