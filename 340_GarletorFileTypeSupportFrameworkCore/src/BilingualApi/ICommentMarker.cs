using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Marks the content that a set of comments is about.
    /// </summary>
    public interface ICommentMarker : IAbstractMarkupDataContainer, IAbstractMarkupData
    {
        ICommentProperties Comments { get; set; }
    }
}
