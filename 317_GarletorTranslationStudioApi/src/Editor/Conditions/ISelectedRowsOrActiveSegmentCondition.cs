namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
    /// <summary>
    /// True while the active side-by-side view has selected rows or an active segment.
    /// </summary>
    public interface ISelectedRowsOrActiveSegmentCondition : IActiveDocumentViewCondition
    {
    }
}
