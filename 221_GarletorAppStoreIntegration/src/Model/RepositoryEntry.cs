namespace Garletor.AppStoreIntegration.Model
{
    /// <summary>
    /// A private store as the store list is exported and imported: its name and address.
    /// </summary>
    public class RepositoryEntry
    {
        public string Name { get; set; }

        public string Url { get; set; }
    }
}
