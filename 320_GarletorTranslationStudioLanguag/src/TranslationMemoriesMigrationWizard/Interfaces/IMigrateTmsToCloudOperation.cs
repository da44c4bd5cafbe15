/*
 * Started by StartOperation, with its completion arriving as JobResultEventArgs through the
 * finished event.
 */
using Garletor.Desktop.Platform.Services;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces
{
	public interface IMigrateTmsToCloudOperation
	{
		event EventHandler<JobResultEventArgs> MigrateTmsToCloudJobFinishedEventHandler;
		void StartOperation();
	}
}
