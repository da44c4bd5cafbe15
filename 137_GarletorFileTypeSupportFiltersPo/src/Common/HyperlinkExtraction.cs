/*
 * Holds one of three hyperlink extraction choices, set at construction and changeable through the
 * property, and turns it into a display string taken from StringResources.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    public class HyperlinkExtraction
    {
        /// <summary>
        /// ToString maps True, False and Partial to the HyperlinkAlways, HyperlinkNever and
        /// HyperlinkTextOnly resource strings.
        /// </summary>
        public enum ExtractionLevel
        {
            True,
            False,
            Partial
        };

        public HyperlinkExtraction(ExtractionLevel level)
        {
            HyperlinkExtractionLevel = level;
        }

        /// <summary>
        /// Indicates how hyperlinks are extracted.
        /// </summary>
        public ExtractionLevel HyperlinkExtractionLevel
        {
            get;
            set;
        }

        /// <summary>
        /// Describes the hyperlink extraction level
        /// </summary>
        /// <returns>Display string for the extraction level</returns>
        public override string ToString()
        {
            // Stays empty when the level holds a value outside the three named members, such as an
            // integer cast to the enum.
            string str = "";
            switch (HyperlinkExtractionLevel)
            {
                case ExtractionLevel.True:
                    str = StringResources.HyperlinkAlways; 
                    break;
                case ExtractionLevel.False:
                    str = StringResources.HyperlinkNever;
                    break;
                case ExtractionLevel.Partial:
                    str = StringResources.HyperlinkTextOnly ;
                    break;
            }
            return str;
        }
    }
}
