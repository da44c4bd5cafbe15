/*
 * Names a plugin source and marks whether it is the official store.
 */
namespace Garletor.AppStoreIntegration.Model
{
    public class PluginRepository
    {
        public bool IsOfficialRepository { get; set; }

        /// <summary>
        /// The empty defaults keep ToString from returning null unless Name is explicitly set to
        /// null.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        public string DisplayName { get; set; } = string.Empty;

        public Repository RepositorySource { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
