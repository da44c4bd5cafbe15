/*
 * Declares an operation over one project that is started by StartOperation and reports its end
 * through a JobResultEventArgs event.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData
{
    public interface ISaveToCloudOperation
    {
        IProject Project { get; }
        /// <summary>
        /// Attach a handler before calling StartOperation so the result is not missed.
        /// </summary>
        event EventHandler<JobResultEventArgs> SaveToCloudJobFinishedEventHandler;
        void StartOperation();
    }
}
