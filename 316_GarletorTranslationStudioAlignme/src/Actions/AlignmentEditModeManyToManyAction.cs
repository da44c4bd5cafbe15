/*
 * Adds an alignment built from the segments picked in edit mode of the active alignment session.
 * The condition on the class lets the command apply only while edit mode is on and the source and
 * target selection counts form a 1:1, 1:2, 1:3, 2:1, 2:2 or 3:1 pair. Execute checks the session
 * chain again, then passes both selections to the alignment editor service.
 */
using System.Collections.Generic;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.AlignmentEditor.Conditions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions
{
    [StaticAction(
        Id = "AlignmentEditorView_AlignmentEditModeManyToManyAction",
        Name = "AlignmentEditModeManyToManyAction_Name",
        Description = "AlignmentEditModeManyToManyAction_Description",
        Icon = "AddAlignmentAction_Icon",
        Category = "Category_AlignmentEditor")]
    [Condition(typeof(AlignmentEditModeManyToManyCondition))]
    internal class AlignmentEditModeManyToManyAction : AbstractStaticAction
    {
        public override void Execute()
        {
            var alignmentEditorService = Window.ServiceContext.GetService<IAlignmentEditorService>();

            // If any link from the session to its view part is missing, the command ends silently
            // instead of throwing.
            if (alignmentEditorService.ActiveAlignmentSession == null ||
                alignmentEditorService.ActiveAlignmentSession.ViewPartReference == null ||
                alignmentEditorService.ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart == null)
            {
                return;
            }

            var activeSessionalignmentEditorViewPart = alignmentEditorService.ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart;

            if (activeSessionalignmentEditorViewPart.AlignmentEditModeActive)
            {
                // Both selections are copied into new lists, so AddAlignment receives collections
                // separate from the view part's own selection objects.
                var sourceEditModeSelectedSegments = new List<DocumentSegmentId>(activeSessionalignmentEditorViewPart.EditModeSourceSelectedSegments);
                var targetEditModeSelectedSegments = new List<DocumentSegmentId>(activeSessionalignmentEditorViewPart.EditModeTargetSelectedSegments);

                alignmentEditorService.AddAlignment(sourceEditModeSelectedSegments, targetEditModeSelectedSegments);
            }
        }
    }
}
