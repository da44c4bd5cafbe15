/*
 * Builds a FileVersionsHandler for one project by combining services injected once at construction
 * with per-project pieces. Each build call creates a StudioBFF client from the project's AccountId
 * and hands that one client to both the handler and a new CloudMetadataProvider. The projects
 * provider comes from the project itself.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.Files
{
	public class FileVersionsHandlerBuilder : IFileVersionsHandlerBuilder
	{
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IEditorService _editorService;
		private readonly IMessageService _messageService;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IFile _fileWrapper;
		private readonly INetworkConnectivity _networkConnectivity;
		private readonly IApiClientBuilder _apiClientBuilder;

		public FileVersionsHandlerBuilder(ILanguageCloudService languageCloudService, IEditorService editorService, IMessageService messageService, ILoggerFactory loggerFactory, IFile fileWrapper, INetworkConnectivity networkConnectivity, IApiClientBuilder apiClientBuilder)
		{
			_languageCloudService = languageCloudService;
			_editorService = editorService;
			_messageService = messageService;
			_loggerFactory = loggerFactory;
			_fileWrapper = fileWrapper;
			_networkConnectivity = networkConnectivity;
			_apiClientBuilder = apiClientBuilder;
		}

		public IFileVersionsHandler BuildFileVersionsHandler(IProject project)
		{
			// The client is requested on every call, so the handler and its metadata provider use
			// the account of the project passed in.
			var studioBffService = _apiClientBuilder
			   .BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);

			// Only the logger is created per handler. The other injected services are passed as
			// the same instances to every handler.
			return new FileVersionsHandler(_languageCloudService,
				studioBffService,
				project.ProjectsProvider,
				new CloudMetadataProvider(studioBffService),
				_editorService,
				_messageService,
				_loggerFactory.CreateLogger<FileVersionsHandler>(),
				_fileWrapper,
				_networkConnectivity);
		}
	}
}
