using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A structure tag in bilingual content: markup of the document's structure that is no part of
    /// any paragraph's text.
    /// </summary>
    public interface IStructureTag : IAbstractTag
    {
        IStructureTagProperties Properties { get; set; }
    }
}
