using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Properties;



namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// This actions activates the previously selected view part.
    /// </summary>
    [Garletor.MultiTerm.Desktop.Platform.CommandBars.StaticAction
        (Id = "SelectNextViewPartAction", 
        Name = "SelectNextViewPartAction_Text", 
        Category = "Category_Window")]
    [Condition(typeof(SelectViewPartCondition), ConditionResult.Enabled)]
    [Shortcut(Keys.Control | Keys.Tab)]
    public class SelectNextViewPartAction : AbstractSelectViewPartAction
    {
        /// <summary>
        /// Gets the next view part reference from a collection of view part references.
        /// </summary>
        /// <param name="viewPartHistory">A history of visual parts.</param>
        /// <returns>The previously selected view part, or the only one if the history holds a single entry.</returns>
        public override IViewPartReference GetSelectedViewPart(ViewPartReferenceCollection viewPartHistory)
        {
            // Null or empty history yields null, which the dialog takes as no preselection.
            if (viewPartHistory == null || viewPartHistory.Count == 0)
            {
                return null;
            }

            if (viewPartHistory.Count == 1)
            {
                // A single entry can only select itself.
                return viewPartHistory[0];
            }

            // Index 0 is taken as the current part, so index 1 is the one used before it; with
            // history A, B, C this returns B.
            return viewPartHistory[1];
        }
    }
}
