/*
 * Carries just the identifier of the project that a file details update applies to.
 */
using System;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public class UpdateFileDetailsEvent
    {
        public UpdateFileDetailsEvent(Guid projectId)
        {
            ProjectId = projectId;
        }

        public Guid ProjectId { get; }
    }
}
