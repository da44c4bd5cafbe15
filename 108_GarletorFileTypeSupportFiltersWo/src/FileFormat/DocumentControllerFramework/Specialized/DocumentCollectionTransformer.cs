namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    /// <summary>
    /// Transforms all the nested instances of OpenXmlDocument
    /// </summary>
    internal class DocumentCollectionTransformer : AbstractTransformer
    {
    }
}
