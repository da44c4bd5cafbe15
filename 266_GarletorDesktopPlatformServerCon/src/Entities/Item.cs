namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// Base of the entities the translation memory server keeps: an identity, and whether a property
    /// was changed since the entity was built or read from the server.
    /// </summary>
    public abstract class Item
    {
        /// <summary>
        /// The server's key of the entity; null for an entity not stored on the server yet.
        /// </summary>
        public ItemIdentity Id { get; set; }

        /// <summary>
        /// True once a property setter has changed a value.
        /// </summary>
        public bool IsDirty { get; private set; }

        protected void MarkAsDirty()
        {
            IsDirty = true;
        }
    }
}
