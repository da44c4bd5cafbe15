/*
 * Started by StartOperation, with its outcome arriving as JobResultEventArgs through the finished
 * event.
 */
using Garletor.Desktop.Platform.Services;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard
{
	public interface ITermbaseMigrationOperation
	{
		void StartOperation();

		event EventHandler<JobResultEventArgs> TermbaseMigrationFinishedEventHandler;
	}
}
