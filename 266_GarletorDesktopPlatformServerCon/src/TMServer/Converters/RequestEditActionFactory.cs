/*
 * Base for factories that turn one EditAction into its request model; the shown subclasses each
 * accept one action type and throw otherwise.
 */
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using GARLETOR.ApiClientSDK.GS.Models.TmService;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    public abstract class RequestEditActionFactory
    {
        public abstract IRequestEditAction GetAction(EditAction action);
    }
}
