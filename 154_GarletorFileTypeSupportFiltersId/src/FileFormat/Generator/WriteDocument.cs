using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Generator
{
    /// <summary>
    /// Writes the document map again. It names the parts, which keep their names, and holds no translated text, so it
    /// is written as it was read.
    /// </summary>
    internal sealed class WriteDocument : XPathProcessor
    {
        public WriteDocument(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }
    }
}
