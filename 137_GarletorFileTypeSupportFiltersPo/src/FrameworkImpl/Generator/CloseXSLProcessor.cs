namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Generator
{
    /// <summary>
    /// Delegate for closing the XSL Processor.
    /// </summary>
    /// <param name="xmlString">string</param>
    internal delegate void CloseXSLProcessor(string xmlString);
}
