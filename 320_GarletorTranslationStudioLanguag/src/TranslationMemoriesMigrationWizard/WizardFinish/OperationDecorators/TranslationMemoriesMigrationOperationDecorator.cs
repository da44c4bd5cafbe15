/*
 * Base for migration decorators: it passes StartOperation to the wrapped operation and forwards
 * event subscriptions to it, so a handler added at any layer is attached to the innermost
 * operation's event.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.OperationDecorators
{
	public class TranslationMemoriesMigrationOperationDecorator : IMigrateTmsToCloudOperation
	{
		private readonly IMigrateTmsToCloudOperation _migrateTmsToCloudOperation;

		public TranslationMemoriesMigrationOperationDecorator(IMigrateTmsToCloudOperation migrateTmToCloudOperation)
		{
			_migrateTmsToCloudOperation = migrateTmToCloudOperation;
		}

		public event EventHandler<JobResultEventArgs> MigrateTmsToCloudJobFinishedEventHandler
		{
			add => _migrateTmsToCloudOperation.MigrateTmsToCloudJobFinishedEventHandler += value;
			remove => _migrateTmsToCloudOperation.MigrateTmsToCloudJobFinishedEventHandler -= value;
		}

		/// <summary>
		/// Virtual so decorators can act before calling base, which then starts the wrapped
		/// operation.
		/// </summary>
		public virtual void StartOperation()
		{
			_migrateTmsToCloudOperation.StartOperation();
		}
	}
}
