namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Receives bilingual content: the document, then for each file its properties and paragraph units.
    /// </summary>
    public interface IBilingualContentHandler
    {
        void Initialize(IDocumentProperties documentInfo);

        void Complete();

        void SetFileProperties(IFileProperties fileInfo);

        void FileComplete();

        void ProcessParagraphUnit(IParagraphUnit paragraphUnit);
    }
}
