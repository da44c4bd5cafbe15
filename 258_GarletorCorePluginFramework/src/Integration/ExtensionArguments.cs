namespace Garletor.Core.PluginFramework.Integration
{
    /// <summary>
    /// Arguments a caller hands through <see cref="ExtensionsFactory"/> to the extension builders;
    /// derived classes carry what their builders need.
    /// </summary>
    public class ExtensionArguments
    {
    }
}
