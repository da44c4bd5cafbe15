/*
 * Base for factories that each turn one local edit-script action into a service request action.
 */
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk.Model;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters
{
    public abstract class RequestEditActionFactory
    {
        public abstract IRequestEditAction GetAction(EditAction action);
    }
}
