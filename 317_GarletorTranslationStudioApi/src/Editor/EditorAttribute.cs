using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Apply this extension attribute to an editor class derived from <see cref="IAbstractEditor"/> in order
    /// to provide the relevant registration information required by the application at startup.
    /// </summary>
    [ExtensionPointInfo("Editors", ExtensionPointBehavior.Static)]
    public class EditorAttribute : ExtensionAttribute
    {
    }
}
