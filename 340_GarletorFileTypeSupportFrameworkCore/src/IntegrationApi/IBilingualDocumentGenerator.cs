namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Writes bilingual documents (the file type's own bilingual format).
    /// </summary>
    public interface IBilingualDocumentGenerator : IAbstractGenerator, IBilingualProcessorContainer
    {
        BilingualApi.IBilingualDocumentWriter Writer { get; set; }
    }
}
