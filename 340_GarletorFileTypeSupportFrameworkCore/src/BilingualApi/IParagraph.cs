using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// The source or target side of a paragraph unit.
    /// </summary>
    public interface IParagraph : IAbstractMarkupDataContainer, IMetaDataContainer, System.ICloneable
    {
        /// <summary>
        /// The paragraph unit this paragraph belongs to.
        /// </summary>
        IParagraphUnit Parent { get; set; }

        bool IsSource { get; }

        bool IsTarget { get; }

        /// <summary>
        /// The direction the text of the paragraph runs in.
        /// </summary>
        Direction TextDirection { get; set; }
    }
}
