/*
 * Pairs a folder's display name with its path.
 */
namespace Garletor.AppStoreIntegration.Model
{
    public class PluginsLocalFolderPath
    {
        public string Name { get; set; }

        public string Path { get; set; }
    }
}
