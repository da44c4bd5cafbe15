namespace Garletor.AppStoreIntegration.Model
{
    /// <summary>
    /// A sort choice whose shown text, DisplayName, is kept separate from Name.
    /// </summary>
    public class SortByOptions
    {
        public string DisplayName { get; set; }
        public string Name { get; set; }
    }
}
