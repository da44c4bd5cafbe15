/*
 * Decides whether the active segment has a next segment: the base condition's result stands, but
 * becomes false when there is no active view or target segment, or no next segment container node
 * exists.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions;

class ActiveSegmentNextCondition : ActiveSegmentCondition, IActiveSegmentNextCondition
{
    public ActiveSegmentNextCondition(IEditorService editorService) : base(editorService)
    {
    }

    protected override bool GetValue()
    {
        // This value can only be lowered to false below and is never raised to true.
        var value = base.GetValue();

        if (ActiveView == null || ActiveView.ActiveTargetSegment == null)
        {
            value = false;
        }
        else
        {
            // only return true if there is actually a segment to go to
            var nextSegment = FilterFrameworkUtilities.FindNextSegmentContainerNode(ActiveView.ActiveTargetSegment);

            if (nextSegment == null)
            {
                value = false;
            }
        }

        return value;
    }
}
