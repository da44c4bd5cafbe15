/*
 * Decides which task templates from a workflow are offered for batch processing, and which ones
 * may be appended to a custom sequence that the user builds. The built-in sequences are the
 * complex templates, followed by the locally executable automatic templates unless only complex
 * ones are wanted. Both groups are filtered by banned ids and by the initial file types. For a
 * custom sequence, the file types passed on to the next task are worked out from the sequence so
 * far. Each candidate is then checked against those types under the configured mode, which asks it
 * to support either any of them or all of them.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    internal class TaskSequenceProvider : ITaskSequenceProvider
    {
        private readonly bool _allowInitialSplitTask;
        private readonly List<string> _bannedTaskIds;
        private readonly InitialTaskFileTypeMode _initialTaskFileTypeMode;
        /// <summary>
        /// Empty means no file-type restriction: the filters skip the check, and
        /// GetCommonSubsetOfAllSelectedTasks seeds its set from the first task that lists types.
        /// </summary>
        private readonly TaskFileType[] _initialTaskFileTypes;
        private readonly bool _onlyShowComplexTasks;
        private readonly IWorkflow _workflow;

        public TaskSequenceProvider(IWorkflow workflow, List<string> bannedTaskIds, bool allowInitialSplitTask,
                                    InitialTaskFileTypeMode initialTaskFileTypeMode,
                                    TaskFileType[] initialTaskFileTypes, bool onlyShowComplexTasks)
        {
            _workflow = workflow;
            _bannedTaskIds = bannedTaskIds;
            _allowInitialSplitTask = allowInitialSplitTask;
            _initialTaskFileTypeMode = initialTaskFileTypeMode;
            _initialTaskFileTypes = initialTaskFileTypes;
            _onlyShowComplexTasks = onlyShowComplexTasks;
        }

        /// <summary>
        /// Complex templates come before automatic ones. Both queries are lazy LINQ, so the
        /// workflow's lists are read only when the result is enumerated.
        /// </summary>
        public IEnumerable<ITaskTemplate> GetTaskSequences()
        {
            var list = GetComplexTasks(_bannedTaskIds);
            if (!_onlyShowComplexTasks)
            {
                var templates = GetAutomaticTaskTemplates(_bannedTaskIds);
                list = list.Concat(templates);
            }
            return list;
        }

        public IEnumerable<ITaskTemplate> GetTasksForCustomSequence()
        {
            // Sorts a clone so that the array obtained from the workflow keeps its order;
            // TaskTemplateComparer orders templates by supported file types first and then by
            // generated file types.
            var templates = (ITaskTemplate[])_workflow.AutomaticTaskTemplates.Clone();
            System.Array.Sort(templates, new TaskTemplateComparer());

            return templates.Where(t =>
            {
                // The scan task is never offered for a custom sequence.
                if (t.Id.Equals("Garletor.ProjectApi.AutomaticTasks.Scan"))
                {
                    return false;
                }
                return true;
            });
        }

        public bool SupportsFileTypesForCurrentMode(ITaskTemplate template, ITaskTemplate[] sequence)
        {
            // Checks the candidate against the types the given sequence would pass on, not against
            // the initial types.
            var generatedFileTypes = GetGeneratedFileTypes(sequence);
            return SupportsFileTypesForCurrentMode(template, generatedFileTypes);
        }

        public bool TaskAvailableForCustomSequence(ITaskTemplate taskTemplate,
                                                   ITaskTemplate[] customSequence)
        {
            // A null candidate is never available.
            if (taskTemplate == null)
            {
                return false;
            }

            var generatedFileTypes = GetGeneratedFileTypes(customSequence);

            // The candidate must not be banned or restricted, must accept the types the sequence
            // passes on, and may appear only once unless AllowMultiple is set; for example, adding
            // a second copy of a template already in the sequence fails when AllowMultiple is
            // false.
            return !_bannedTaskIds.Contains(taskTemplate.Id) &&
                   !taskTemplate.RestrictedForTaskSequence &&
                   SupportsFileTypesForCurrentMode(taskTemplate, generatedFileTypes) &&
                   (taskTemplate.AllowMultiple ||
                    !customSequence.Any(t => t.Id.Equals(taskTemplate.Id)));
        }

        private IEnumerable<ITaskTemplate> GetAutomaticTaskTemplates(List<string> bannedTaskIds)
        {
            return _workflow.AutomaticTaskTemplates.Where(template =>
            {
                // Unlike complex templates, automatic ones must also be locally executable.
                return template.IsLocallyExecutable &&
                       !bannedTaskIds.Contains(template.Id) &&
                       (_initialTaskFileTypes.Length == 0 ||
                        SupportsFileTypesForCurrentMode(template, _initialTaskFileTypes));
            });
        }

        /// <summary>
        /// Starts from the initial types and intersects them with each template's non-empty
        /// SupportedFileTypes; templates that list no types are skipped because they impose no
        /// limit. With no initial types, the first template that lists any seeds the set by union.
        /// Example: initial {} and templates supporting {a,b}, {}, {b,c} give {a,b}, then no
        /// change, then {b}.
        /// </summary>
        private HashSet<TaskFileType> GetCommonSubsetOfAllSelectedTasks(ITaskTemplate[] selectedTaskTemplates)
        {
            var filesTypesSet = new HashSet<TaskFileType>(_initialTaskFileTypes);
            var atLeastOneFileTypeFound = _initialTaskFileTypes.Length != 0;
            foreach (var template in selectedTaskTemplates)
            {
                var fileTypes = template.SupportedFileTypes;
                if (fileTypes.Length == 0)
                {
                    continue;
                }
                if (!atLeastOneFileTypeFound)
                {
                    filesTypesSet.UnionWith(fileTypes);
                    atLeastOneFileTypeFound = true;
                }
                else
                {
                    filesTypesSet.IntersectWith(fileTypes);
                }
            }
            return filesTypesSet;
        }

        private IEnumerable<ITaskTemplate> GetComplexTasks(List<string> bannedTaskIds)
        {
            return _workflow.ComplexTaskTemplates.Where(template => !bannedTaskIds.Contains(template.Id) &&
                                                                    (_initialTaskFileTypes.Length == 0 ||
                                                                     SupportsFileTypesForCurrentMode(template,
                                                                                                     _initialTaskFileTypes)));
        }

        private TaskFileType[] GetGeneratedFileTypes(ITaskTemplate[] taskTemplates)
        {
            ITaskTemplate lastTaskTemplate = null;

            // Scans from the end for the nearest template that declares a generated type; for
            // example, in [A, B, C] where only B generates type t, C is passed over and the result
            // is [t].
            for (var i = taskTemplates.Length - 1; i >= 0; i--)
            {
                lastTaskTemplate = taskTemplates[i];

                // A null entry also stops the scan, and the check below then falls through to the
                // common subset.
                if (lastTaskTemplate == null || lastTaskTemplate.GeneratedFileType != TaskFileType.Unspecified)
                {
                    break;
                }
            }

            if (lastTaskTemplate != null && lastTaskTemplate.GeneratedFileType != TaskFileType.Unspecified)
            {
                return new[] { lastTaskTemplate.GeneratedFileType };
            }

            // No template generates a type, so the output is whatever all of them accept; for an
            // empty sequence this is just the initial types.
            var hashSet = GetCommonSubsetOfAllSelectedTasks(taskTemplates);

            return hashSet.ToArray();
        }

        private bool SupportsFileTypesForCurrentMode(ITaskTemplate taskTemplate, TaskFileType[] types)
        {
            // With no types to match, every template qualifies.
            if (types.Length == 0)
            {
                return true;
            }
            // When an initial split is allowed, the split task passes whatever the file types are.
            if (_allowInitialSplitTask && taskTemplate.Id == "Garletor.ProjectApi.AutomaticTasks.Split")
            {
                return true;
            }
            // the task must support all initial file types
            if (_initialTaskFileTypeMode == InitialTaskFileTypeMode.SupportAll)
            {
                return taskTemplate.SupportsFileTypes(types);
            }
            // otherwise the task must support at least one file type
            foreach (var fileType in types)
            {
                if (taskTemplate.SupportsFileType(fileType))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
