/*
 * A named workflow phase grouping the task templates that ProjectWorkflow lists under Phases.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model
{
    public class WorkflowPhase
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public ICollection<TaskTemplate> Templates { get; set; }
    }
}
