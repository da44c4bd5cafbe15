namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
    /// <summary>
    /// True while the active segment is unlocked, the translation memory window has the segment's results and the
    /// subsegment matches window a current fragment match.
    /// </summary>
    public interface IActiveSegmentFragmentMatchCondition : IActiveSegmentCondition
    {
    }
}
