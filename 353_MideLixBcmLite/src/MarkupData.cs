using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// An item of a paragraph's markup: text, a tag or a container of further markup.
    /// </summary>
    public abstract class MarkupData
    {
        public string Id { get; set; }

        /// <summary>
        /// The container this item was added to, or null.
        /// </summary>
        public MarkupDataContainer Parent { get; set; }

        public abstract void AcceptVisitor(LiteBcmVisitor visitor);
    }
}
