/*
 * Holds a locked content item's items and points back to that item, so the paragraph lookup can
 * climb out through it.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// The content of a locked content item.
    /// </summary>
    public class LockedContainer : MarkupDataContainer, ILockedContainer
    {
        public LockedContainer()
        {
        }

        public LockedContainer(ILockedContent lockedContent)
        {
            LockedContent = lockedContent;
        }

        public ILockedContent LockedContent { get; set; }

        /// <summary>
        /// A split-off or cloned copy has no owning locked content.
        /// </summary>
        protected override MarkupDataContainer CreateEmptyCopy() => new LockedContainer();
    }
}
