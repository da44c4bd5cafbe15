namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Marks content for some other purpose, named by its marker type.
    /// </summary>
    public interface IOtherMarker : IAbstractMarkupDataContainer, IAbstractMarkupData
    {
        string Id { get; set; }

        string MarkerType { get; set; }
    }
}
