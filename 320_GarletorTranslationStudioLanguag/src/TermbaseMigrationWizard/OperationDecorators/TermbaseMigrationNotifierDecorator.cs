/*
 * Shows user notifications for a migration run: one when it starts and one per finished termbase
 * reporting success or failure. The constructor subscribes to the wrapped operation's finished
 * event, and StartOperation shows the start notice before forwarding to the base decorator. All
 * notices share one group keyed by a GUID made per decorator instance, so their clear actions
 * clear the run's notices together.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.OperationDecorators
{
	using System;
	using System.Collections.Generic;

	using Commands;

	using Garletor.BestMatchServiceStudioIntegration.Common;
	using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
	using Garletor.Desktop.Platform.Services;
	using Garletor.TranslationStudio.LanguageCloud.Notifications;
	using StringResources = Garletor.TranslationStudio.LanguageCloud.StringResources;

	public class TermbaseMigrationNotifierDecorator : TermbaseMigrationDecorator
	{
		private readonly INotificationShower _notificationShower;
		private readonly IEventAggregator _eventAggregator;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
		private readonly IProcessStarter _processStarter;
		/// <summary>
		/// Used both as the group passed to Show and as the clear action's target, so every notice
		/// of this instance lands in the same group.
		/// </summary>
		private readonly string _notificationGroupKey = Guid.NewGuid().ToString();

		public TermbaseMigrationNotifierDecorator(ITermbaseMigrationOperation termbaseMigrationOperation,
		                                          INotificationShower notificationShower,
		                                          IEventAggregator eventAggregator,
		                                          IExceptionHandlingService exceptionHandlingService,
		                                          ILanguageCloudUriHelper languageCloudUriHelper,
		                                          IProcessStarter processStarter) : base(
			termbaseMigrationOperation)
		{
			_notificationShower = notificationShower;
			_eventAggregator = eventAggregator;
			_exceptionHandlingService = exceptionHandlingService;
			_languageCloudUriHelper = languageCloudUriHelper;
			_processStarter = processStarter;
			// Subscribing here means results are handled from the moment the decorator exists,
			// including runs started on the inner operation directly.
			termbaseMigrationOperation.TermbaseMigrationFinishedEventHandler += TermbaseMigrationFinishedEvent;
		}

		public override void StartOperation()
		{
			// Each notice gets a fresh GUID as its own id while sharing the group key.
			_notificationShower.Create(StringResources.MigrateLocalTbsToCloudStartedNotification, Guid.NewGuid())
			                   .WithAlwaysVisibleDetails(new List<string> { StringResources.MigrateLocalTbsToCloudStartedDescriptionNotification })
			                   .WithClearAction(_notificationGroupKey)
			                   .Show(_notificationGroupKey, StringResources.MigrateLocalTbsToCloudNotificationGroupTitle);

			base.StartOperation();
		}

		private void TermbaseMigrationFinishedEvent(object sender, JobResultEventArgs e)
		{
			// Only results that carry a termbase name as a string are shown; any other payload,
			// such as the return data the telemetry decorator reads, is ignored here.
			if (!(e.ReturnedData is string termbaseName))
			{
				return;
			}

			if (e.isJobFinishedWithoutErrors)
			{
				ShowSuccessNotification(termbaseName);
			}
			else
			{
				ShowFailureNotification(e.JobExceptionDetails, termbaseName);
			}
		}

		private void ShowFailureNotification(Exception exception, string termbaseName)
		{
			// A failed result with no exception shows no notice at all, so the user sees no
			// failure for that termbase.
			if (exception == null)
			{
				return;
			}


			// The termbase name fills the description's format placeholder; the link opens a
			// command carrying the exception, the group key and a further GUID.
			_notificationShower.Create(StringResources.MigrateLocalTbsToCloudFailedNotification, Guid.NewGuid())
			                   .WithAlwaysVisibleDetails(new List<string> { string.Format(StringResources.MigrateLocalTbsToCloudFailedDescriptionNotification, termbaseName) })
			                   .WithClearAction(_notificationGroupKey)
			                   .WithLinkAction(new ShowOperationFailedDetailsCommand(StringResources.MigrateLocalTbsToCloudFailedNotification,
			                                                                         exception,
			                                                                         _notificationGroupKey,
			                                                                         Guid.NewGuid(),
			                                                                         _eventAggregator,
			                                                                         _exceptionHandlingService))
			                   .Show(_notificationGroupKey, StringResources.MigrateLocalTbsToCloudNotificationGroupTitle);
		}

		private void ShowSuccessNotification(string termbaseName)
		{
			// The termbase name fills the title's format placeholder, and the link action is a
			// command built from the URI helper and process starter.
			_notificationShower
				.Create(string.Format(StringResources.LocalTbsMigratedToCloudNotification, termbaseName), Guid.NewGuid())
				.WithAlwaysVisibleDetails(new List<string> { StringResources.LocalTbMigratedToCloudDescriptionNotification })
				.WithLinkAction(new OpenCloudTermbaseInLCCommand(_languageCloudUriHelper, _processStarter))
				.WithClearAction(_notificationGroupKey)
				.Show(_notificationGroupKey, StringResources.MigrateLocalTbsToCloudNotificationGroupTitle);
		}
	}
}
