using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context
{
    /// <summary>
    /// The paragraph unit being built: the formatting of its paragraph, which the paragraph unit
    /// takes as its default formatting.
    /// </summary>
    internal class ParagraphUnitContext
    {
        public IFormattingGroup ParagraphFormatting { get; set; }
    }
}
