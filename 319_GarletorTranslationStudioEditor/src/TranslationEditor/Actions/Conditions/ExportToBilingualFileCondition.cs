/*
 * Enables export to a bilingual file only when the base active-document condition holds and batch
 * processing reports the active project as allowed to run the ExportForReview task template.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.BatchProcessing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.Conditions
{
    class ExportToBilingualFileCondition : ActiveDocumentCondition, IExportToBilingualFileCondition
    {
        public ExportToBilingualFileCondition(IEditorService editorService) : base(editorService)
        {
        }

        protected override bool GetValue()
        {
            if (base.GetValue())
            {
                var project = ActiveDocument.Descriptor.Project;
                // With no project, the null-conditional yields a null template, and both nulls are
                // still passed to IsAllowed.
                var taskTemplate =
                    project?.ProjectsProvider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks.ExportForReview");

                return BatchProcessingAvailabilityCondition.IsAllowed(project, taskTemplate);
            }

            return false;
        }
    }
}
