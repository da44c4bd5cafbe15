namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Generator
{
    /// <summary>
    /// Delegate for building the content objects from the XML content.
    /// </summary>
    /// <param name="xmlString">string</param>
    internal delegate void BuildObjectsFromXMLContent(string xmlString);
}
