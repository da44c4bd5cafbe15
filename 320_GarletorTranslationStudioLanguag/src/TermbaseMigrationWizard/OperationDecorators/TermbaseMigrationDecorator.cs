/*
 * Base decorator for a termbase migration operation: StartOperation and finished-event
 * subscriptions pass straight to the wrapped operation, and subclasses override StartOperation to
 * act before forwarding.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.OperationDecorators
{
	using System;

	using Garletor.Desktop.Platform.Services;

	public class TermbaseMigrationDecorator : ITermbaseMigrationOperation
	{
		private readonly ITermbaseMigrationOperation _termbaseMigrationOperation;

		public TermbaseMigrationDecorator(ITermbaseMigrationOperation termbaseMigrationOperation)
		{
			_termbaseMigrationOperation = termbaseMigrationOperation;
		}

		/// <summary>
		/// Handlers added here attach to the inner operation's event itself, so they fire whenever
		/// the inner operation raises it.
		/// </summary>
		public event EventHandler<JobResultEventArgs> TermbaseMigrationFinishedEventHandler
		{
			add => _termbaseMigrationOperation.TermbaseMigrationFinishedEventHandler += value;
			remove => _termbaseMigrationOperation.TermbaseMigrationFinishedEventHandler -= value;
		}

		public virtual void StartOperation()
		{
			_termbaseMigrationOperation.StartOperation();
		}
	}
}
