/*
 * Per-language assignment of a workflow task, with a skip state and assignees, plus display
 * helpers for a comma-joined name list and a tooltip column count.
 */
using Garletor.Platform.UI.FlagsControls;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model
{
    public class TaskConfiguration
    {
        public LanguageWrapper Language { get; set; }
        public bool? IsSkipped { get; set; }
        public ICollection<Assignee> Assignees { get; set; }
        public string AssigneesNames => GetAssigneeNames();
        /// <summary>
        /// Ten or more assignees use two tooltip columns; for example, 9 gives 1 and 10 gives 2.
        /// </summary>
        public int AssigneesToolTipColumns => Assignees.Count >= 10 ? 2 : 1;

        private string GetAssigneeNames()
        {
            // projectCreator entries show a localized label instead of their Name.
            return string.Join(", ", Assignees.Select(a => a.Type.Equals(WorkflowAssigneeType.projectCreator)
                ? StringResources.WorkflowTask_AssigneeType_ProjectCreator
                : a.Name));
        }
    }
}
