namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Marks a position in the content by an id.
    /// </summary>
    public interface ILocationMarker : IAbstractMarkupData
    {
        LocationMarkerId MarkerId { get; set; }
    }
}
