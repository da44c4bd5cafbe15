namespace Garletor.TranslationStudio.AutoCorrect.Api
{
    using Garletor.Core.PluginFramework;

    /// <summary>
    /// Marks a class as an implementation of the <see cref="IAutoCorrectProviderExtension"/> type.
    /// Note that this class will be instantiated by the plugin framework.
    /// </summary>
    [ExtensionPointInfo("AutoCorrect Provider Factories", ExtensionPointBehavior.Static)]
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AutoCorrectProviderExtensionAttribute : ExtensionAttribute
    {
    }
}
