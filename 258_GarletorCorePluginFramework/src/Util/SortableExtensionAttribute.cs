namespace Garletor.Core.PluginFramework.Util
{
    /// <summary>
    /// An extension attribute whose extensions are ordered by the ids of the extensions they go
    /// before or after.
    /// </summary>
    public abstract class SortableExtensionAttribute : ExtensionAttribute
    {
        protected SortableExtensionAttribute()
        {
        }

        protected SortableExtensionAttribute(string id, string name, string description)
            : base(id, name, description)
        {
        }

        /// <summary>
        /// Gets or sets the id of the extension this one goes before.
        /// </summary>
        public string InsertBefore { get; set; }

        /// <summary>
        /// Gets or sets the id of the extension this one goes after.
        /// </summary>
        public string InsertAfter { get; set; }
    }
}
