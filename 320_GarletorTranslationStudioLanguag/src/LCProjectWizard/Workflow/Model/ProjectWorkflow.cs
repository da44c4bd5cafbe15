/*
 * Describes a selectable project workflow: its identity, its location, whether it is multisource,
 * and its phases, each of which holds task templates.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model
{
    public class ProjectWorkflow
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
        public bool IsMultisource { get; set; }
        public ICollection<WorkflowPhase> Phases { get; set; }
    }
}
