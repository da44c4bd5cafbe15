using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Properties;



namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// This action selects the last view part in the history.  This is useful to return to 'CTRLKey' + 'Tab' ordering.
    /// </summary>
    [Garletor.MultiTerm.Desktop.Platform.CommandBars.StaticAction
        (Id = "SelectPreviousViewPartAction", 
        Name = "SelectPreviousViewPartAction_Text", 
        Category = "Category_Window")]
    [Condition(typeof(SelectViewPartCondition), ConditionResult.Enabled)]
    [Shortcut(Keys.Control | Keys.Tab | Keys.Shift)]
    public class SelectPreviousViewPartAction : AbstractSelectViewPartAction
    {
        /// <summary>
        /// Returns the last entry from the given view part history.
        /// </summary>
        /// <param name="viewPartHistory">A history of visual parts.</param>
        /// <returns>The last entry of the history, or null if the history is empty.</returns>
        public override IViewPartReference GetSelectedViewPart(ViewPartReferenceCollection viewPartHistory)
        {
            // Null or empty history yields null rather than an index of -1.
            if (viewPartHistory == null || viewPartHistory.Count == 0)
            {
                return null;
            }

            // With a history of 3 entries this is index 2, the oldest one, so the picker steps the
            // other way from Ctrl+Tab.
            int lastIndex = viewPartHistory.Count - 1;

            return viewPartHistory[lastIndex];
        }
    }
}
