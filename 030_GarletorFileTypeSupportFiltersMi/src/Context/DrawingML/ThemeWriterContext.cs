using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML
{
    /// <summary>
    /// The theme parts of the package being written, by their paths from the package root.
    /// </summary>
    internal class ThemeWriterContext
    {
        public ThemeWriterContext()
        {
            RelativeThemePaths = new List<string>();
        }

        public List<string> RelativeThemePaths { get; }
    }
}
