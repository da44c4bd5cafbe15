using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Generator
{
    /// <summary>
    /// Writes a spread part again. The filter translates no text of the spreads themselves (their text frames show
    /// stories, written with their own parts), so the spread is written as it was read.
    /// </summary>
    internal sealed class WriteSpread : XPathProcessor
    {
        public WriteSpread(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }
    }
}
