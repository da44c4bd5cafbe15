using System;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Event raised when batch task wizard dialog was successfully finished or canceled.
    /// </summary>
    public class BatchTaskWizardClosedOrFinished
    {
        /// <summary>
        /// Identifies the project the wizard ran for.
        /// </summary>
        public Guid ProjectGuid { get; set; }

        public BatchTaskWizardClosedOrFinished(Guid projectGuid)
        {
            this.ProjectGuid = projectGuid;
        }
    }
}
