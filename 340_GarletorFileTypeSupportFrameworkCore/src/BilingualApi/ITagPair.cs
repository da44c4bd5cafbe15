using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A start and end tag with the content between them.
    /// </summary>
    public interface ITagPair : IAbstractTag, IAbstractMarkupDataContainer
    {
        IStartTagProperties StartTagProperties { get; set; }

        IEndTagProperties EndTagProperties { get; set; }

        /// <summary>
        /// Revision (track changes) properties of the start tag, or null.
        /// </summary>
        IRevisionProperties StartTagRevisionProperties { get; set; }

        /// <summary>
        /// Revision (track changes) properties of the end tag, or null.
        /// </summary>
        IRevisionProperties EndTagRevisionProperties { get; set; }

        /// <summary>
        /// True when the start tag lies outside the content (the pair was split by a segment boundary).
        /// </summary>
        bool IsStartTagGhost { get; set; }

        /// <summary>
        /// True when the end tag lies outside the content (the pair was split by a segment boundary).
        /// </summary>
        bool IsEndTagGhost { get; set; }
    }
}
