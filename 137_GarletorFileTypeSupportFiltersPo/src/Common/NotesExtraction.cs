/*
 * Holds one of three speaker-notes extraction choices, set at construction and changeable through
 * the property, and turns it into a display string taken from StringResources.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    public class NotesExtraction
    {
        /// <summary>
        /// ToString maps AfterEvery, Exclude and AfterAll to the NotesAfterEverySlide, NotesExclude
        /// and NotesAfterAllSlides resource strings.
        /// </summary>
        public enum ExtractionLevel
        {
            AfterEvery,
            Exclude,
            AfterAll
        };

        public NotesExtraction(ExtractionLevel level)
        {
            NotesExtractionLevel = level;
        }

        /// <summary>
        /// Indicates how speaker notes are extracted.
        /// </summary>
        public ExtractionLevel NotesExtractionLevel
        {
            get;
            set;
        }

        /// <summary>
        /// Describes the notes extraction level
        /// </summary>
        /// <returns>Display string for the extraction level</returns>
        public override string ToString()
        {
            // Returned as the empty string when the level is outside the three named members, for
            // example an integer cast to the enum.
            string str = "";
            switch (NotesExtractionLevel)
            {
                case ExtractionLevel.AfterEvery:
                    str = StringResources.NotesAfterEverySlide; 
                    break;
                case ExtractionLevel.Exclude:
                    str = StringResources.NotesExclude; 
                    break;
                case ExtractionLevel.AfterAll:
                    str = StringResources.NotesAfterAllSlides; 
                    break;
            }
            return str;
        }
    }
}
