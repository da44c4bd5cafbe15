using System;
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    /// <summary>
    /// The rules a batch task command runs by: the files a template takes, custom task sequences, the project's open
    /// documents (closed before the wizard runs) and the alignment review a retrofit asks.
    /// </summary>
    public interface IBatchTaskCommandHelper
    {
        bool IsMatchingDocument(IDocument document, Guid projectId, IList<ITranslatableDocumentDescriptor> documentDescriptors);

        bool SupportsTemplate(ITranslatableFile tf, ITaskTemplate template);

        bool IsCustomTaskSequencesEnabled(IProject project);

        bool RequireAlignmentReview(IBatchProcessingSharedData data);
    }
}
