/*
 * Kinds of BiDi insert: a left-to-right or right-to-left dash, or UnKnown.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public enum BiDiInsertType
    {
        LeftToRightDash,
        RightToLeftDash,
        UnKnown
    }
}
