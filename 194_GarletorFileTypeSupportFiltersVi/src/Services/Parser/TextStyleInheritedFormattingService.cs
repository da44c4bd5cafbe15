using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    /// <summary>
    /// Looks up the rows of character, paragraph and tab properties that a text style gives the shapes using it.
    /// </summary>
    internal class TextStyleInheritedFormattingService
    {
        /// <summary>
        /// The style's row of the index, or null (also where there is no style).
        /// </summary>
        public Char GetInheritedCharacterPropertiesElement(StyleSheet textStyle, int characterPropertiesId)
        {
            return textStyle?.GetCorespondingTextStyleCharacterProperties(characterPropertiesId);
        }

        public Para GetInheritedParagraphPropertiesElement(StyleSheet textStyle, int paragraphPropertiesId)
        {
            return textStyle?.GetCorespondingTextStyleParagraphProperties(paragraphPropertiesId);
        }

        public TabCollection GetInheritedTabsPropertiesElement(StyleSheet textStyle, int tabPropertiesId)
        {
            return textStyle?.GetCorrespondingTextStyleTabProperties(tabPropertiesId);
        }
    }
}
