using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Generator
{
    /// <summary>
    /// Delegate for initailizing the XSL Processor.
    /// </summary>
    /// <param name="fileRelativePath">string</param>
    /// <param name="resourceType">string</param>
    internal delegate void InializeXSLProcessor(
        string fileRelativePath,
        string resourceType);
}
