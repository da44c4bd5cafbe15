/*
 * Immutable event payload carrying the Guid of a downloaded project, fixed at construction.
 */
using System;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    public class ProjectDownloadedEvent
    {
        public ProjectDownloadedEvent(Guid projectId)
        {
            ProjectId = projectId;
        }

        public Guid ProjectId { get; }
    }
}
