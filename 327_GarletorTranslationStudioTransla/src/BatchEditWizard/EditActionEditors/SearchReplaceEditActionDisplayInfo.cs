/*
 * Supplies the type name, the one-line summary text and the edit form that the base display-info
 * class uses for search-and-replace edit actions. The summary is built from a resource format
 * string and then extended with optional flags.
 */
using System.Text;

using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
    /// <summary>
    /// Provides <see cref="EditActionSearchReplace"/> specific UI text and edit form.
    /// </summary>
    internal class SearchReplaceEditActionDisplayInfo : AbstractEditActionDisplayInfo<EditActionSearchReplace>
    {
        /// <inheritdoc/>
        public override string TypeDisplayName
        {
            get { return StringResources.SearchReplaceEditActionDisplayInfo_TypeDisplayName; }
        }

        /// <inheritdoc/>
        public override string GetDisplaySummaryString(EditAction editAction)
        {
	        // The cast throws if the action is not an EditActionSearchReplace, so callers must
	        // pass the matching type.
	        var action = (EditActionSearchReplace)editAction;
	        StringBuilder sb = new StringBuilder();

            // The format receives the Target or Source label, chosen by ApplyToTarget, followed by
            // the search pattern and the replacement pattern.
            sb.AppendFormat(StringResources.SearchReplaceEditActionDisplayInfo_DisplayStringBaseFormat,
                (action.ApplyToTarget ? StringResources.SearchReplaceEditActionDisplayInfo_Target : StringResources.SearchReplaceEditActionDisplayInfo_Source), 
                action.SearchPattern,
                action.ReplacementPattern);

            // Flags are appended only when they apply, in this order. For example, a RegEx pattern
            // with IgnoreCase false yields the base text followed by ", <use regex>, <match
            // case>".
            if(action.PatternType == PatternType.RegEx)
                sb.Append(", ").Append(StringResources.SearchReplaceEditActionDisplayInfo_UseRegEx);

            if(!action.IgnoreCase)
                sb.Append(", ").Append(StringResources.SearchReplaceEditActionDisplayInfo_MatchCase);

            return sb.ToString();
        }

        /// <inheritdoc/>
        protected override IEditActionForm CreateEditActionForm()
        {
	        // A new form is created on each call, so no edit state carries over between edits.
	        return new SearchReplaceEditActionForm();
        }
    }
}
