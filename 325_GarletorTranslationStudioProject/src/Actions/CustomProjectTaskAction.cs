using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    /// <summary>
    /// Runs a custom task on the project selected in the projects view: the batch processing wizard opens on the whole
    /// project without a task template, and the user picks the tasks in it. The project's documents open in the editor
    /// are closed first and offered again once the wizard is done.
    /// </summary>
    internal class CustomProjectTaskAction : AbstractSelectedProjectAction
    {
        private readonly IEditorService _editorService;
        private readonly IBatchProcessingWizardDataBuilder _wizardDataBuilder;
        private readonly IBatchProcessingWizardFactory _wizardFactory;

        public CustomProjectTaskAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
            IProjectsViewService projectsViewService, IEditorService editorService,
            IBatchProcessingWizardDataBuilder wizardDataBuilder, IBatchProcessingWizardFactory wizardFactory)
            : base(studioWindow, projectManagementService, projectsViewService)
        {
            _editorService = editorService;
            _wizardDataBuilder = wizardDataBuilder;
            _wizardFactory = wizardFactory;
        }

        public override void Execute()
        {
            var project = Projects[0];
            var data = _wizardDataBuilder.TryCreateBatchProcessingWizardData(project, null);
            if (data == null)
            {
                return;
            }

            var descriptors = new List<ITranslatableDocumentDescriptor>();
            if (!_editorService.CloseAllDocuments(document =>
            {
                if (document is ITranslatableDocument translatableDocument && translatableDocument.Descriptor.Project?.Guid == project.Guid)
                {
                    descriptors.Add(translatableDocument.Descriptor);
                    return true;
                }
                return false;
            }))
            {
                return;
            }

            _wizardFactory.CreateBatchProcessingWizard(data).ShowDialog();
            if (!RetrofitBatchTaskUtil.RequireAlignmentReview(data))
            {
                _editorService.PromptReopenFileAfterBatchProcessing(descriptors);
            }
        }

        /// <summary>
        /// One project, where the licence allows custom task sequences and the project allows batch processing.
        /// </summary>
        protected override bool AreProjectsSupported(IProject[] projects)
        {
            return projects.Length == 1 && projects[0] != null && LicenseUtils.AllowCustomTaskSequences
                && BatchProcessingAvailabilityCondition.IsAllowed(projects[0]);
        }
    }
}
