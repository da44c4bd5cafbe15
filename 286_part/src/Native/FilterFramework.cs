// Opaque native types of the first filter framework (C++): the framework is not in the source, so these are
// declared only so that the adapter's own code, which passes them around by pointer, compiles. The enums carry
// the values the adapter's code names.
namespace FilterFramework
{
    public struct TagProperties
    {
        public enum TagEdge
        {
            Invalid,
            Round,
            Angle,
            Split
        }

        public enum TagHandling
        {
            AlwaysRemove,
            AlwaysInclude
        }
    }

    public struct SegmentProperties
    {
        public enum TranslationOrigin
        {
            None,
            DocumentMatch,
            NotTranslated,
            Interactive,
            Mt,
            TmPerfect,
            TmNonPerfect
        }
    }

    public struct IMonolingualInput { }
    public struct IEvents { }
    public struct InputProperties { }
    public struct CustomInfoProperties { }
}
