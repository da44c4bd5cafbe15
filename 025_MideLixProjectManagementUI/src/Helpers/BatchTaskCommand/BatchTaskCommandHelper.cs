/*
 * Stateless checks used by batch task commands: whether an open editor document belongs to a
 * project, whether a template can run on a file, whether custom task sequences are available, and
 * whether a run needs alignment review, which is left wholly to RetrofitBatchTaskUtil.
 */
using System;
using System.Collections.Generic;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Licensing;
using ITranslatableFile = Garletor.ProjectApi.ITranslatableFile;
using IProject = Garletor.ProjectApi.IProject;
using IComplexTaskTemplate = Garletor.ProjectApi.IComplexTaskTemplate;
using ITaskTemplate = Garletor.ProjectApi.ITaskTemplate;
using TaskFileType = Garletor.ProjectApi.TaskFileType;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
    public class BatchTaskCommandHelper : IBatchTaskCommandHelper
    {
        #region | IBatchTaskCommand |

        /// <summary>
        /// Works by side effect: a matching document's descriptor is appended to the caller's list
        /// before true is returned. A caller can therefore gather every matching descriptor by
        /// calling this once per open document.
        /// </summary>
        public bool IsMatchingDocument(IDocument document, Guid projectId,
            IList<ITranslatableDocumentDescriptor> documentDescriptors)
        {
            var translatableDocument = document as ITranslatableDocument;

            if (translatableDocument != null && translatableDocument.Descriptor.Project.Guid == projectId)
            {
                documentDescriptors.Add(translatableDocument.Descriptor);
                return true;
            }

            return false;
        }

        public bool SupportsTemplate(ITranslatableFile tf, ITaskTemplate template)
        {
            if (template == null)
                return true;

            if (!template.IsLocallyExecutable || !template.SupportsFileType(tf.TaskFileType))
            {
                return false;
            }

            // A file that is not a source, or a source without target-language files, passes once
            // the template's own checks pass. A source with targets passes only when the template
            // begins with a split task and the file's TaskFileType is None.
            if (!tf.IsSource || !tf.HasTargetLanguageFiles)
            {
                return true;
            }

            return StartsWithSplitTask(template) && tf.TaskFileType == TaskFileType.None;
        }

        private bool StartsWithSplitTask(ITaskTemplate template)
        {
            // Only the first sub-task is looked at, and only one level deep, so a complex template
            // must have at least one sub-task.
            if (template is IComplexTaskTemplate complexTemplate)
            {
                template = complexTemplate.SubTaskTemplates[0];
            }

            return template.Id == "Garletor.ProjectApi.AutomaticTasks.Split";
        }

        public bool IsCustomTaskSequencesEnabled(IProject project)
        {
            // A null project is refused before the availability check. The project is checked
            // alone, wrapped in a one-element array.
            return project != null && BatchProcessingAvailabilityCondition.IsAllowed(new IProject[] { project }) && LicenseUtils.AllowCustomTaskSequences;
        }

        public bool RequireAlignmentReview(IBatchProcessingSharedData data)
        {
            return RetrofitBatchTaskUtil.RequireAlignmentReview(data);
        }

        #endregion
    }
}
