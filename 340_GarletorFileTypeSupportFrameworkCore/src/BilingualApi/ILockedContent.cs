using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Content that must not be translated.
    /// </summary>
    public interface ILockedContent : IAbstractMarkupData
    {
        ILockedContainer Content { get; set; }

        ILockedContentProperties Properties { get; set; }
    }
}
