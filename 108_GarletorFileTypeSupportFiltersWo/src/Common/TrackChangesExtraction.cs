/*
 * Holds how tracked changes are handled (not extracted, merged, or extracted in full) and renders
 * that level two ways: ToString returns display text from StringResources, and GetShortenString
 * returns a fixed English key.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    public class TrackChangesExtraction
    {
        public TrackChangesExtraction(ExtractionLevel order)
        {
            CurrentLevel = order;
        }

        /// <summary>
        /// The explicit values 0 to 2 let a level be cast from an integer; any other cast value
        /// falls into the default branches, so both string methods return an empty string for it.
        /// </summary>
        public enum ExtractionLevel
        {
            DontExtract = 0,
            Merge = 1,
            Full = 2
        };

        public ExtractionLevel CurrentLevel { get; set; }

        public override string ToString()
        {
            string str = "";

            switch (CurrentLevel)
            {
                case ExtractionLevel.DontExtract:
                    str = StringResources.TrackChangesDontExtract;
                    break;
                case ExtractionLevel.Merge:
                    str = StringResources.TrackChangesMerge;
                    break;
                case ExtractionLevel.Full:
                    str = StringResources.TrackChangesFull;
                    break;
                default:
                    break;
            }

            return str;
        }

        public string GetShortenString()
        {
            string str = "";

            switch (CurrentLevel)
            {
                case ExtractionLevel.DontExtract:
                    // These literals equal the enum member names, so Enum.Parse on the result
                    // gives back the same level.
                    str = "DontExtract";
                    break;
                case ExtractionLevel.Merge:
                    str = "Merge";
                    break;
                case ExtractionLevel.Full:
                    str = "Full";
                    break;
                default:
                    break;
            }

            return str;
        }
    }
}
