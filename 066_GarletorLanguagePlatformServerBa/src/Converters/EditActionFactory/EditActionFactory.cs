/*
 * Picks a request factory by the edit action's runtime type and delegates to its GetAction, so
 * each supported edit becomes its matching request object; anything else is rejected.
 */
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk.Model;
using System;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters.EditActionFactory
{
    /// <summary>
    /// Factory to return different request based on editaction
    /// </summary>
    public class EditActionFactory : RequestEditActionFactory
	{

		public override IRequestEditAction GetAction(EditAction action)
		{
            RequestEditActionFactory factory = null;
			// The checks are separate ifs, not else-ifs, so when an action matches more than one
			// type, the last match sets the factory.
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

            // A null action matches no `is` check and ends here, raising the same
            // ArgumentException as an unsupported type.
            if (factory != null)
                return factory.GetAction(action);
            else
                throw new ArgumentException("action not supported");
		}
	}
}
