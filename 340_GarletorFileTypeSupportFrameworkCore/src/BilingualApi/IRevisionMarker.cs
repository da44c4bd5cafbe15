namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Content inserted or deleted with track changes, or feedback on the content.
    /// </summary>
    public interface IRevisionMarker : IAbstractMarkupDataContainer, IAbstractMarkupData
    {
        IRevisionProperties Properties { get; set; }
    }
}
