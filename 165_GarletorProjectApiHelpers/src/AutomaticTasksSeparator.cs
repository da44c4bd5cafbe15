/*
 * Splits a project's automatic task sequence into two complex task templates, one up to and
 * including the split task and one after it. SeparateTasks fills both properties and replaces them
 * on each call, so it must run before they are read. If the project has a template whose start
 * task is not the NoProjectTM prepare task, its subtasks are divided at the first split subtask.
 * Otherwise fixed task ids are looked up in the provider's workflow.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Helpers
{
    public class AutomaticTasksSeparator : IAutomaticTasksSeparator
    {
        public IComplexTaskTemplate ComplexTaskTemplateBeforeSplit { get; private set; }

        public IComplexTaskTemplate ComplexTaskTemplateAfterSplit { get; private set; }

        public void SeparateTasks(IProject project)
        {
            List<ITaskTemplate> beforeTaskTemplates = new List<ITaskTemplate>();
            List<ITaskTemplate> afterTaskTemplates = new List<ITaskTemplate>();

            if (project.ProjectTemplate != null && project.ProjectTemplate.StartTaskTemplate.Id != "Garletor.ProjectApi.AutomaticTask.Prepare.NoProjectTM")
            {
                var startTaskTemplate = project.ProjectTemplate.StartTaskTemplate;
                var i = 0;
                // Stops at the first split subtask or at the end; for [Scan, Split, Translate], i
                // stops at 1.
                for (; i < startTaskTemplate.SubTaskTemplates.Length && startTaskTemplate.SubTaskTemplates[i].Id != "Garletor.ProjectApi.AutomaticTasks.Split"; i++)
                {
                    beforeTaskTemplates.Add(startTaskTemplate.SubTaskTemplates[i]);
                }

                // add also the split task itself (which is "Garletor.ProjectApi.AutomaticTasks.Split")
                if (i < startTaskTemplate.SubTaskTemplates.Length)
                {
                    beforeTaskTemplates.Add(startTaskTemplate.SubTaskTemplates[i]);
                }
                // Runs even when no split was found, so i passes Length and the after group stays
                // empty: [Scan, Translate] puts both in the before group.
                i++;

                for (; i < startTaskTemplate.SubTaskTemplates.Length; i++)
                {
                    afterTaskTemplates.Add(startTaskTemplate.SubTaskTemplates[i]);
                }
            }
            else
            {
                var beforeIds = new[] { "Garletor.ProjectApi.AutomaticTasks.Scan", "Garletor.ProjectApi.AutomaticTasks.Conversion", "Garletor.ProjectApi.AutomaticTasks.WordCount", "Garletor.ProjectApi.AutomaticTasks.Split" };
                foreach (var id in beforeIds)
                {
                    // A lookup that finds nothing is only rejected later, when the complex
                    // template is built.
                    var taskTemplate = project.ProjectsProvider.Workflow.GetTaskTemplateById(id);
                    beforeTaskTemplates.Add(taskTemplate);
                }

                var afterIds = new[] { "Garletor.ProjectApi.AutomaticTasks.Analysis", "Garletor.ProjectApi.AutomaticTasks.Translate" };
                foreach (var id in afterIds)
                {
                    var taskTemplate = project.ProjectsProvider.Workflow.GetTaskTemplateById(id);
                    afterTaskTemplates.Add(taskTemplate);
                }
            }

            // If this call throws, both properties keep their old values; if only the next call
            // throws, the before template has already been replaced.
            ComplexTaskTemplateBeforeSplit = CreateComplexTaskTemplate(beforeTaskTemplates, project);
            ComplexTaskTemplateAfterSplit = CreateComplexTaskTemplate(afterTaskTemplates, project);
        }

        /// <summary>
        /// Throws ArgumentException on any null entry before anything is created, then builds the
        /// template under a new GUID string.
        /// </summary>
        private IComplexTaskTemplate CreateComplexTaskTemplate(List<ITaskTemplate> taskTemplates, IProject project)
        {
            var taskTemplatesArray = new List<ITaskTemplate>();
            foreach (var taskTemplate in taskTemplates)
            {
                if (taskTemplate == null)
                {
                    throw new ArgumentException("Could not find task template.");
                }
                taskTemplatesArray.Add(taskTemplate);
            }

            return project.ProjectsProvider.Workflow.CreateComplexTaskTemplate(Guid.NewGuid().ToString(), string.Empty, taskTemplatesArray.ToArray());
        }
    }
}
