/*
 * Splits a project's automatic task sequence into two complex task templates: one that runs up to
 * and including the Split task, and one for the tasks after it. SeparateTasks takes the sub-tasks
 * from the project template's start task. When there is no template, or the start task is the
 * no-project-TM prepare task, it instead looks up a fixed list of ids in the workflow. Both lists
 * then go through CreateComplexTaskTemplate, and the two properties stay null until SeparateTasks
 * has run.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public class AutomaticTasksSeparator : IAutomaticTasksSeparator
    {
        public IComplexTaskTemplate ComplexTaskTemplateBeforeSplit { get; private set; }

        public IComplexTaskTemplate ComplexTaskTemplateAfterSplit { get; private set; }

        public void SeparateTasks(IProject project)
        {
            var taskTemplatesBeforeSplit = new List<ITaskTemplate>();
            var taskTemplatesAfterSplit = new List<ITaskTemplate>();

            if (project.ProjectTemplate != null &&
                project.ProjectTemplate.StartTaskTemplate.Id != "Garletor.ProjectApi.AutomaticTask.Prepare.NoProjectTM")
            {
                var autoTemplate = project.ProjectTemplate.StartTaskTemplate;
                int i;

                // Without a Split task, every sub-task goes into the before-split list.
                for (i = 0; i < autoTemplate.SubTaskTemplates.Length && autoTemplate.SubTaskTemplates[i].Id != "Garletor.ProjectApi.AutomaticTasks.Split"; i++)
                {
                    taskTemplatesBeforeSplit.Add(autoTemplate.SubTaskTemplates[i]);
                }
                // When the first loop stopped on Split, Split itself belongs before the split; for
                // [Scan, Conversion, Split, Analysis] the loop stops at i = 2 after adding Scan
                // and Conversion, and Split is added here.
                if (i < autoTemplate.SubTaskTemplates.Length)
                {
                    taskTemplatesBeforeSplit.Add(autoTemplate.SubTaskTemplates[i]);
                }

                // Steps past Split, so in that example only Analysis lands after the split; with
                // no Split, i becomes Length + 1 and the next loop adds nothing.
                i++;
                for (; i < autoTemplate.SubTaskTemplates.Length; i++)
                {
                    taskTemplatesAfterSplit.Add(autoTemplate.SubTaskTemplates[i]);
                }
            }
            else
            {
                var taskTemplateIdsBeforeSplit = new[]
                {
                    "Garletor.ProjectApi.AutomaticTasks.Scan",
                    "Garletor.ProjectApi.AutomaticTasks.Conversion",
                    "Garletor.ProjectApi.AutomaticTasks.WordCount",
                    "Garletor.ProjectApi.AutomaticTasks.Split"
                };
                foreach (var id in taskTemplateIdsBeforeSplit)
                {
                    // An id the workflow cannot resolve is added here as it comes back and is
                    // rejected later by CreateComplexTaskTemplate.
                    var template = project.ProjectsProvider.Workflow.GetTaskTemplateById(id);
                    taskTemplatesBeforeSplit.Add(template);
                }

                var taskTemplateIdsAfterSplit = new[]
                {
                    "Garletor.ProjectApi.AutomaticTasks.Analysis",
                    "Garletor.ProjectApi.AutomaticTasks.Translate"
                };

                foreach (var id in taskTemplateIdsAfterSplit)
                {
                    var template = project.ProjectsProvider.Workflow.GetTaskTemplateById(id);
                    taskTemplatesAfterSplit.Add(template);
                }
            }

            ComplexTaskTemplateBeforeSplit = CreateComplexTaskTemplate(taskTemplatesBeforeSplit, project);
            ComplexTaskTemplateAfterSplit = CreateComplexTaskTemplate(taskTemplatesAfterSplit, project);
        }

        private IComplexTaskTemplate CreateComplexTaskTemplate(List<ITaskTemplate> taskTemplates, IProject project)
        {
            var taskTemplateList = new List<ITaskTemplate>();

            foreach (var taskTemplate in taskTemplates)
            {
                // The count of templates copied so far equals the index of the null entry, so a
                // null fourth template reports position 3.
                if (taskTemplate == null)
                {
                    throw new ArgumentException(@"Could not find task template at position " + taskTemplateList.Count);
                }
                taskTemplateList.Add(taskTemplate);
            }

            // Each call passes a new GUID string as the first argument and an empty string as the
            // second.
            return project.ProjectsProvider.Workflow.CreateComplexTaskTemplate(Guid.NewGuid().ToString(), string.Empty, taskTemplateList.ToArray());
        }
    }
}
