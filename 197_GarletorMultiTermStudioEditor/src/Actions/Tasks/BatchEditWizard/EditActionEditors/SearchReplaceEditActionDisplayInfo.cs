/*
 * Supplies the batch-edit wizard with the type name, a one-line summary and a validation step for
 * search-and-replace edit actions. The summary is assembled from resource strings. Validation and
 * editing both go through SearchReplaceEditActionForm, which hosts the search-and-replace editor
 * control.
 */
using System.Text;
using System.Windows.Forms;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchAction;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    internal class SearchReplaceEditActionDisplayInfo : AbstractEditActionDisplayInfo<EditActionSearchReplace>
    {
#region IEditActionDisplayInfo Members
        public override string TypeDisplayName => PluginResources.SearchReplaceEditActionDisplayInfo_TypeDisplayName;

        /// <summary>
        /// The base format receives three values in order: the scope label (entire entry or
        /// selected fields), the search pattern and the replacement pattern. Flag labels are then
        /// appended, each after ", ", regular expression first and match case second. With both
        /// flags set, the text ends in ", &lt;regex label&gt;, &lt;match case label&gt;".
        /// </summary>
        public override string GetDisplaySummaryString(EditAction editAction)
        {
            // A direct cast, so passing any other EditAction type throws InvalidCastException.
            var action = (EditActionSearchReplace) editAction;
            var displayString = new StringBuilder();
            displayString.AppendFormat(PluginResources.SearchReplaceEditActionDisplayInfo_DisplayStringBaseFormat,
                                       action.EntireEntry ? PluginResources.SearchReplaceEditActionDisplayInfo_EntireEntry : PluginResources.SearchReplaceEditActionDisplayInfo_SelectFields,
                                       action.SearchPattern,
                                       action.ReplacementPattern);
			if (action.RegularExpresion)
			{
				displayString.Append(", ").Append(PluginResources.SearchReplaceEditActionDisplayInfo_RegularExpresion);
			}
			if (action.MatchCase)
			{
				displayString.Append(", ").Append(PluginResources.SearchReplaceEditActionDisplayInfo_MatchCase);
			}

			return displayString.ToString();
        }
        #endregion

        /// <summary>
        /// Builds the form without showing it, only to reach its control's validation for this
        /// action, and returns whatever that validation produces.
        /// </summary>
        public override EditActionSearchReplace Validate(EditAction editAction)
        {
            var action = (EditActionSearchReplace)editAction;
            var form = new SearchReplaceEditActionForm { EditAction = action };
            return form.Validate;
        }

        protected override IEditActionForm CreateEditActionForm(IWin32Window ownerWindow)
        {
            return new SearchReplaceEditActionForm();
        }
    }
}
