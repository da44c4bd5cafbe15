/*
 * Observable workflow assignee with an id, a display name and a WorkflowAssigneeType, from which
 * TaskConfiguration builds its name list.
 */
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model
{
    public class Assignee : ObservableObject
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public WorkflowAssigneeType Type { get; set; }
    }
}
