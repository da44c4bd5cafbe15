namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
    /// <summary>
    /// True while the active segment is unlocked and the translation memory window holds a search result found for it.
    /// </summary>
    public interface IActiveSegmentTMSearchCondition : IActiveSegmentCondition
    {
    }
}
