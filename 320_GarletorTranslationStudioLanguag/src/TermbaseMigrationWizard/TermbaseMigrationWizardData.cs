/*
 * Carries the services and shared migration state that the wizard's pages use, and starts the
 * migration operation when the wizard finishes. The operation is kept private, so the only route
 * to it here is OnFinish.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard
{
	using LanguageCloud.TermbaseMigrationWizard.Interfaces;

	using Microsoft.Extensions.Logging;

	using Garletor.BestMatchServiceStudioIntegration.Common;
	using Garletor.Desktop.Platform.Services;
	using Garletor.Desktop.Platform.Wizard;
	using Garletor.Platform.Interfaces.SystemIO;

	public class TermbaseMigrationWizardData : AbstractWizardData, ITermbaseMigrationWizardData
	{
		private readonly ITermbaseMigrationOperation _termbaseMigrationOperation;

		public TermbaseMigrationWizardData(
			ILogger logger,
			ITermbaseMigrationOperation termbaseMigrationOperation,
			IExceptionHandlingService exceptionHandlingService,
			IEventAggregator eventAggregator,
			ILanguageCloudUriHelper uriHelper,
			IApiClientBuilder apiClientBuilder,
			IProcessStarter processStarter,
			IPath pathWrapper,
			IDirectory directoryWrapper,
			ITermbaseMigration termbaseMigration)
		{
			Logger = logger;
			_termbaseMigrationOperation = termbaseMigrationOperation;
			ExceptionHandlingService = exceptionHandlingService;
			EventAggregator = eventAggregator;
			UriHelper = uriHelper;
			ApiClientBuilder = apiClientBuilder;
			ProcessStarter = processStarter;
			PathWrapper = pathWrapper;
			DirectoryWrapper = directoryWrapper;
			TermbaseMigration = termbaseMigration;
		}

		/// <summary>
		/// Get-only: every reader of this wizard data sees the one instance passed to the
		/// constructor.
		/// </summary>
		public ITermbaseMigration TermbaseMigration { get; }

		public IExceptionHandlingService ExceptionHandlingService { get; }

		public IEventAggregator EventAggregator { get; }

		public ILanguageCloudUriHelper UriHelper { get; }

		/// <summary>
		/// Unlike the other services, this one has a public setter, so it can be swapped after
		/// construction.
		/// </summary>
		public IApiClientBuilder ApiClientBuilder { get; set; }

		public IProcessStarter ProcessStarter { get; }

		public IPath PathWrapper { get; }

		public IDirectory DirectoryWrapper { get; }

		public ILogger Logger { get; }

		public override void OnFinish()
		{
			// Starting happens only here; if a decorated operation is passed in, its start notice
			// and timing begin at this call.
			_termbaseMigrationOperation.StartOperation();
		}
	}
}
