/*
 * Marks built-in AutoSuggest provider extensions, declared as a static extension point of the
 * plug-in framework.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.Api.Implementation.Editor
{
    [ExtensionPointInfo("Built-in AutoSuggest Provider", ExtensionPointBehavior.Static)]
    public class BuiltinAutoSuggestProviderAttribute : ExtensionAttribute
    {

    }
}
