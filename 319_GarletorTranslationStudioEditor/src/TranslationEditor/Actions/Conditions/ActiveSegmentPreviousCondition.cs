/*
 * Decides whether the active segment has a previous segment: the base condition's result stands
 * unless there is no active view or target segment, or no previous segment container node exists,
 * in which case it becomes false.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions;

class ActiveSegmentPreviousCondition : ActiveSegmentCondition, IActiveSegmentPreviousCondition
{
    public ActiveSegmentPreviousCondition(IEditorService editorService) : base(editorService)
    {
    }

    protected override bool GetValue()
    {
        // The later checks can only turn this to false, never back to true.
        var value = base.GetValue();

        if (ActiveView == null || ActiveView.ActiveTargetSegment == null)
        {
            value = false;
        }
        else
        {
            // only return true if there is actually a segment to go to			
            var nextSegment = FilterFrameworkUtilities.FindPreviousSegmentContainerNode(ActiveView.ActiveTargetSegment);

            if (nextSegment == null)
            {
                value = false;
            }
        }

        return value;
    }
}
