namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A content handler that hands the content, possibly changed, on to its output.
    /// </summary>
    public interface IBilingualContentProcessor : IBilingualContentHandler
    {
        IBilingualContentHandler Output { get; set; }
    }
}
