using System.Resources;

/// <summary>
/// The engine's resource loader: a slot whose handle holds the resource manager the engine takes its strings
/// from, kept while an initializer uses it.
/// </summary>
public partial class ResourceInitializer
{
    private void InitializeResourceLoader(ResourceManager resourceManager)
    {
        Module1.LoadResourceManager(resourceManager);
    }

    /// <summary>
    /// Lets go of the resource manager the engine holds.
    /// </summary>
    internal static void Cleanup()
    {
        Module1.FlushResourceLoader();
        _instance = null;
    }
}
