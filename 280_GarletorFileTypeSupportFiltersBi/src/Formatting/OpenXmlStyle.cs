using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    /// <summary>
    /// A style of the document's styles part: its id and the character formatting it gives, with that of the styles
    /// it is based on.
    /// </summary>
    public class OpenXmlStyle
    {
        private OpenXmlStyle(string id, IFormattingGroup formattingGroup)
        {
            Id = id;
            FormattingGroup = formattingGroup;
        }

        public string Id { get; }

        public IFormattingGroup FormattingGroup { get; }

        public static OpenXmlStyle CreateFrom(Style style)
        {
            return new OpenXmlStyle(style.StyleId?.Value ?? string.Empty, BWFormatting.CreateInlineFormatting(style.StyleRunProperties, null).FormattingGroup);
        }

        /// <summary>
        /// Adds the formatting of the parent style that this style does not set itself.
        /// </summary>
        public void MergeWithParentStyle(OpenXmlStyle parentStyle)
        {
            FormattingGroup.UnderrideWith(parentStyle.FormattingGroup);
        }
    }
}
