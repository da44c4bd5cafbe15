namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Writes bilingual content to a bilingual document.
    /// </summary>
    public interface IBilingualDocumentWriter : IBilingualContentHandler, System.IDisposable
    {
        /// <summary>
        /// The file the document is written to.
        /// </summary>
        string OutputFilePath { get; set; }
    }
}
