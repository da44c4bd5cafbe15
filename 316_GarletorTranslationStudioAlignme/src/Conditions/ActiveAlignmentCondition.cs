using System.Linq;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
    /// <summary>
    /// Enabled only outside edit mode, when the active alignment has segments on both sides.
    /// </summary>
    internal class ActiveAlignmentCondition : ActiveAlignmentSessionNotInEditModeCondition
    {
        protected override bool GetValue()
        {
            // Returns early so the view part is not read when there is no session or its view part
            // is not yet created; the base check covers both.
            if (!base.GetValue())
            {
                return false;
            }

            var activeSessionAlignmentEditorViewPart = ActiveAlignmentSession.ViewPartReference.AlignmentEditorViewPart;

            return activeSessionAlignmentEditorViewPart.ActiveAlignment != null && 
                    activeSessionAlignmentEditorViewPart.ActiveAlignment.LeftIds.Any() && 
                    activeSessionAlignmentEditorViewPart.ActiveAlignment.RightIds.Any();
        }
    }
}
