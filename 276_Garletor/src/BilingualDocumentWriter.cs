using Garletor.FileTypeSupport.Framework.BilingualApi;

/// <summary>
/// The writer at the end of a bilingual document's content input: it builds the document's source and target
/// documents from the content the converter hands it.
/// </summary>
internal class BilingualDocumentWriter : IBilingualDocumentWriter
{
    private readonly BilingualDocument _Document;

    internal BilingualDocumentWriter(BilingualDocument document)
    {
        _Document = document;
    }

    /// <summary>
    /// The document is built in memory; a path set here is only kept.
    /// </summary>
    public string OutputFilePath { get; set; }

    public void Initialize(IDocumentProperties documentInfo)
    {
        _Document.BeginContent(documentInfo);
    }

    public void SetFileProperties(IFileProperties fileInfo)
    {
        _Document.AddFile(fileInfo);
    }

    public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
    {
        _Document.AddParagraphUnit(paragraphUnit);
    }

    public void FileComplete()
    {
        _Document.EndFile();
    }

    public void Complete()
    {
        _Document.EndContent();
    }

    /// <summary>
    /// The converter disposes the writer when its content is done; the document it built stays.
    /// </summary>
    public void Dispose()
    {
        _Document.EndFile();
    }
}
