using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions;

/// <summary>
/// True while the active document's view has an active segment with a segment after it.
/// </summary>
public interface IActiveSegmentNextCondition : IActiveSegmentCondition
{
}
