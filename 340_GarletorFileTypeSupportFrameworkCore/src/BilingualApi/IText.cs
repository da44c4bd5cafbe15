using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Plain text in bilingual content.
    /// </summary>
    public interface IText : IAbstractMarkupData
    {
        ITextProperties Properties { get; set; }
    }
}
