/*
 * Wraps the three-way hyperlink extraction setting and turns it into display text taken from
 * StringResources. The constructor sets the level, and the property can change it later. ToString
 * reads the current level each time it is called.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// manages the hyperlink extraction option
    /// </summary>
    public class HyperlinkExtraction
    {
        /// <summary>
        /// the possible extraction options
        /// </summary>
        public enum ExtractionLevel
        {
            True,
            False,
            Partial
        }
        public HyperlinkExtraction(ExtractionLevel level)
        {
            HyperlinkExtractionLevel = level;
        }

        public ExtractionLevel HyperlinkExtractionLevel { get; set; }

        /// <summary>
        /// the string representation of the option 
        /// </summary>
        public override string ToString()
        {
            // The switch has no default case, so a level outside the three named members, such as
            // (ExtractionLevel)5, returns this empty string.
            string test = "";
            switch (this.HyperlinkExtractionLevel)
            {
                case ExtractionLevel.True:
                    test = StringResources.HyperlinkAlways;
                    break;
                case ExtractionLevel.False:
                    test = StringResources.HyperlinkNever;
                    break;
                case ExtractionLevel.Partial:
                    // Partial is shown as the text-only option.
                    test = StringResources.HyperlinkTextOnly;
                    break;
            }
            return test;
        }
    }
}
