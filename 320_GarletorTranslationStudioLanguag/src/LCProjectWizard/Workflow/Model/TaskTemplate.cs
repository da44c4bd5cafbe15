/*
 * One task of a workflow phase, with skip and assignment flags and per-language configurations.
 * WorkflowViewModel reads IsSkipped, RequiresAssignment and Configurations to decide which details
 * to show.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model
{
    public class TaskTemplate
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsSkipped { get; set; }
        public bool CanSkip { get; set; }
        public ICollection<TaskConfiguration> Configurations { get; set; }
        public bool RequiresAssignment { get; set; }
    }
}
