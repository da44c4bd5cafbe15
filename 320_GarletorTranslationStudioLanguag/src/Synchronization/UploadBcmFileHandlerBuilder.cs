/*
 * Builds an upload handler for a given project and StudioBFF service. The services passed to the
 * constructor are kept and reused for every handler. On each call it creates a files metadata
 * settings manager for the project and a BcmMetadataHandler that uses it together with the shared
 * CRC checker. These, the logger and the stored services go into a new UploadBcmFileHandler.
 */
using System.Windows;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Bcm;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;

namespace Garletor.TranslationStudio.LanguageCloud.Synchronization
{
	public class UploadBcmFileHandlerBuilder : IUploadBcmFileHandlerBuilder
	{
		private readonly INotificationShower _notificationShower;
		private readonly IEventAggregator _eventAggregator;
		private readonly IMessageService _messageService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly ICyclicRedundacyChecker _cyclicRedundacyChecker;

		public UploadBcmFileHandlerBuilder(
			INotificationShower notificationShower,
			IEventAggregator eventAggregator,
			IMessageService messageService,
			IExceptionHandlingService exceptionHandlingService,
			ICyclicRedundacyChecker cyclicRedundacyChecker)
		{
			_notificationShower = notificationShower;
			_eventAggregator = eventAggregator;
			_messageService = messageService;
			_exceptionHandlingService = exceptionHandlingService;
			_cyclicRedundacyChecker = cyclicRedundacyChecker;
		}

		/// <summary>
		/// Nothing is cached between calls, so each call returns a new handler. Handlers built for
		/// different projects do not share metadata managers.
		/// </summary>
		public IUploadBcmFileHandler GetUploadBcmFileHandler(IStudioBFFService studioBFFService, IProject project, ILogger logger)
		{
			// This settings manager is constructed for the given project, and the metadata handler
			// below writes file metadata through it.
			var filesMetadataSettingsManager = new FilesMetadataSettingsManager(project);
			var metadataHandler = new BcmMetadataHandler(studioBFFService, filesMetadataSettingsManager, _cyclicRedundacyChecker);
			return new UploadBcmFileHandler(
				metadataHandler,
				studioBFFService,
				logger,
				_notificationShower,
				_eventAggregator,
				_messageService,
				_exceptionHandlingService);
		}
	}
}
