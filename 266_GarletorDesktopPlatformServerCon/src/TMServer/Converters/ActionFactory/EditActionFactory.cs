/*
 * Turns a translation memory edit action into its request form. It picks a factory that matches
 * the action's runtime type and hands the action to it. An action of any other type is rejected.
 */
using System;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters.ActionFactory
{
    public class EditActionFactory : RequestEditActionFactory
    {
        public override IRequestEditAction GetAction(EditAction action)
        {
            RequestEditActionFactory factory = null;
            // These checks are not chained with else, so every check runs. If an action matched
            // more than one of these types, the last match would decide the factory.
            if (action is EditActionChangeFieldValue)
                factory = new RequestEditActionChangeFieldValueFactory();
            if (action is EditActionDeleteFieldValue)
                factory = new RequestEditActionDeleteFieldValueFactory();
            if (action is EditActionDeleteAllFieldValues)
                factory = new RequestEditActionDeleteAllFieldValuesFactory();
            if (action is EditActionDeleteTags)
                factory = new RequestEditActionDeleteTagsFactory();
            if (action is EditActionRenameField)
                factory = new RequestEditActionRenameFieldFactory();
            if (action is EditActionSearchReplace)
                factory = new RequestEditActionSearchReplaceFactory();

            if (factory != null)
                return factory.GetAction(action);
            // A null action also ends here, because an "is" test is false for null.
            throw new ArgumentException("action not supported");
        }
    }
}
