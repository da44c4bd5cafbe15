using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A stand-alone tag.
    /// </summary>
    public interface IPlaceholderTag : IAbstractTag
    {
        IPlaceholderTagProperties Properties { get; set; }

        /// <summary>
        /// Revision (track changes) properties of the tag, or null.
        /// </summary>
        IRevisionProperties RevisionProperties { get; set; }
    }
}
