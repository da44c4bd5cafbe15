/*
 * Forwards save-to-cloud work to a wrapped ISaveToCloudOperation, so subclasses can add behaviour
 * around it by overriding StartOperation. Subscriptions to the finished event go straight through
 * to the wrapped operation. Project is read from the shared wizard data and not from the wrapped
 * operation.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationDecorators
{
    public class SaveToCloudOperationDecorator : ISaveToCloudOperation
    {
        private readonly ISaveToCloudOperation _saveToCloudOperation;
        private readonly IProjectMigrationWizardData _projectMigrationWizardData;

        public SaveToCloudOperationDecorator(ISaveToCloudOperation saveToCloudOperation, 
            IProjectMigrationWizardData projectMigrationWizardData)
        {
            _saveToCloudOperation = saveToCloudOperation;
            _projectMigrationWizardData = projectMigrationWizardData;
        }

        /// <summary>
        /// Read from the wizard data on every access, so it follows any later assignment of a new
        /// project to that data.
        /// </summary>
        public IProject Project => _projectMigrationWizardData.Project;

        /// <summary>
        /// Handlers are attached to the wrapped operation's event, so they run when that operation
        /// raises it. This class never raises the event itself.
        /// </summary>
        public event EventHandler<JobResultEventArgs> SaveToCloudJobFinishedEventHandler
        {
            add => _saveToCloudOperation.SaveToCloudJobFinishedEventHandler += value;
            remove => _saveToCloudOperation.SaveToCloudJobFinishedEventHandler -= value;
        }

        /// <summary>
        /// Overrides must call this base method, or the wrapped operation is never started.
        /// </summary>
        public virtual void StartOperation()
        {
            _saveToCloudOperation.StartOperation();
        }
    }
}
