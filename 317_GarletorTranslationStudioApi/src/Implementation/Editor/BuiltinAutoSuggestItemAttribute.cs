/*
 * Marks built-in AutoSuggest item extensions under a static plug-in framework extension point.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.Api.Implementation.Editor
{
    [ExtensionPointInfo("Built-in AutoSuggest Item", ExtensionPointBehavior.Static)]
    public class BuiltinAutoSuggestItemAttribute : ExtensionAttribute
    {

    }
}
