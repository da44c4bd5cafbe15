namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// The content of a locked content item.
    /// </summary>
    public interface ILockedContainer : IAbstractMarkupDataContainer
    {
        /// <summary>
        /// The locked content item that owns this container.
        /// </summary>
        ILockedContent LockedContent { get; set; }
    }
}
