/*
 * Holds four space flags for a comparison: space before, space after, space after the start and
 * space before the end, all false until set.
 */
namespace Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier
{
    internal class SpaceComparisonResult
    {
        public SpaceComparisonResult()
        {
            SpaceBefore = false;
            SpaceAfter = false;
            SpaceAfterStart = false;
            SpaceBeforeEnd = false;
        }

        public bool SpaceBeforeEnd { get; set; }

        public bool SpaceAfterStart { get; set; }

        public bool SpaceAfter { get; set; }

        public bool SpaceBefore { get; set; }
    }
}
