/*
 * Decorator that keeps the user informed of a migration run through notifications in one group.
 * Starting shows a "started" notice and then passes the call on. When the wrapped operation's
 * finished event fires, it shows either a success notice with a link to the cloud memories page or
 * a failure notice chosen by the exception's type. Every notice from one decorator uses the same
 * notification id, made at construction, and the same group key and group title.
 */
using System;
using System.Collections.Generic;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.TranslationStudio.LanguageCloud.Commands;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.Commands;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.OperationDecorators
{
	public class TranslationMemoriesMigrationNotifierDecorator : TranslationMemoriesMigrationOperationDecorator
	{
		/// <summary>
		/// Group key passed to every Show and clear action, tying all notices of this migration to
		/// one group.
		/// </summary>
		private readonly string _notificationGroupKey = "MigrateLocalTmsTocloud";
		private readonly Guid _notificationId;
		private readonly INotificationShower _notificationShower;
		private readonly IEventAggregator _eventAggregator;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
		private readonly IProcessStarter _processStarter;

		public TranslationMemoriesMigrationNotifierDecorator(IMigrateTmsToCloudOperation migrateTmsToCloudOperation,
			INotificationShower notificationShower, IEventAggregator eventAggregator,
			IExceptionHandlingService exceptionHandlingService, ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter) :
			base(migrateTmsToCloudOperation)
		{
			// One id per decorator, and so per run started from OnFinish; all notices this
			// instance shows carry it.
			_notificationId = Guid.NewGuid();
			_notificationShower = notificationShower;
			_eventAggregator = eventAggregator;
			_exceptionHandlingService = exceptionHandlingService;
			_languageCloudUriHelper = languageCloudUriHelper;
			_processStarter = processStarter;
			// Subscribing through the wrapped operation means the handler ends up on the innermost
			// operation's event, because decorators forward add and remove.
			migrateTmsToCloudOperation.MigrateTmsToCloudJobFinishedEventHandler += MigrateTmsToCloudJobFinishedEvent;
		}

		public override void StartOperation()
		{
			// Shown before base.StartOperation so the notice appears before the job is scheduled.
			_notificationShower.Create(StringResources.MigrateLocalTmsToCloudStartedNotification, _notificationId)
				.WithAlwaysVisibleDetails(new List<string> { StringResources.MigrateLocalTmsToCloudStartedDescriptionNotification })
				.WithClearAction(_notificationGroupKey)
				.Show(_notificationGroupKey, StringResources.MigrateLocalTmsToCloudNotificationGroupTitle);

			base.StartOperation();
		}

		private void MigrateTmsToCloudJobFinishedEvent(object sender, JobResultEventArgs e)
		{
			if (e.isJobFinishedWithoutErrors)
			{
				_notificationShower.Create(StringResources.LocalTmsMigratedToCloudNotification, _notificationId)
					.WithAlwaysVisibleDetails(new List<string> { StringResources.LocalTmMigratedToCloudDescriptionNotification })
					.WithClearAction(_notificationGroupKey)
					.WithLinkAction(new OpenCloudTmsInLanguageCloudCommand(_languageCloudUriHelper, _processStarter))
					.Show(_notificationGroupKey, StringResources.MigrateLocalTmsToCloudNotificationGroupTitle);
			}
			else
			{
				ShowFailureNotification(e.JobExceptionDetails);
			}
		}

		/// <summary>
		/// A null exception shows nothing, so a failed result without details ends with no failure
		/// notice after the "started" one.
		/// </summary>
		private void ShowFailureNotification(Exception exception)
		{
			if (exception == null)
			{
				return;
			}

			// Authorization and connection errors share the data-load error text; an offline error
			// gets the internet connection text; both have only a clear action.
			if (exception is ApiUnauthorizedException || exception is ApiConnectionException)
			{
				_notificationShower.Create(StringResources.ProjectUploadErrorNotificationTitle, _notificationId)
					.WithAlwaysVisibleDetails(new List<string> { StringResources.GeneralPage_DataLoadError })
					.WithClearAction(_notificationGroupKey)
					.Show(_notificationGroupKey, StringResources.MigrateLocalTmsToCloudNotificationGroupTitle);
			}
			else if (exception is StudioOfflineException)
			{
				_notificationShower.Create(StringResources.ProjectUploadErrorNotificationTitle, _notificationId)
					.WithAlwaysVisibleDetails(new List<string> { StringResources.ProjectUpload_InternetConnectionError })
					.WithClearAction(_notificationGroupKey)
					.Show(_notificationGroupKey, StringResources.MigrateLocalTmsToCloudNotificationGroupTitle);
			}
			else
			{
				// Any other exception gets a generic failure notice whose link action is a
				// ShowOperationFailedDetailsCommand carrying the exception, the group key and the
				// notification id.
				_notificationShower.Create(StringResources.MigrateLocalTmsToCloudFailedNotification, _notificationId)
					.WithAlwaysVisibleDetails(new List<string> { StringResources.MigrateLocalTmsToCloudFailedDescriptionNotification })
					.WithClearAction(_notificationGroupKey)
					.WithLinkAction(new ShowOperationFailedDetailsCommand(
						StringResources.MigrateLocalTmsToCloudFailedNotification, exception, _notificationGroupKey,
						_notificationId, _eventAggregator, _exceptionHandlingService))
					.Show(_notificationGroupKey, StringResources.MigrateLocalTmsToCloudNotificationGroupTitle);
			}
		}
	}
}
