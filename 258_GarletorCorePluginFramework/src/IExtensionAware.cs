namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// An extension object that knows the extension it was created for: the registry sets
    /// <see cref="Extension"/> on each instance it creates.
    /// </summary>
    public interface IExtensionAware
    {
        IExtension Extension { get; set; }
    }
}
