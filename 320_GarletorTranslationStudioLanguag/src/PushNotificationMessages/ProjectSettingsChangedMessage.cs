using Microsoft.Extensions.Logging;

using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Builders;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;

using System;
using System.Linq;
using System.Threading.Tasks;

using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
	/// <summary>
	/// Handles the "ProjectSettingsChanged" push message by running the project settings refresh
	/// operation for the given group ids.
	/// </summary>
	internal class ProjectSettingsChangedMessage : IMessage
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly ILoggerFactory _loggerFactory;
		private readonly ILogger<ProjectSettingsChangedMessage> _logger;
		private readonly ILanguageCloudProjectIntegratorBuilder _languageCloudProjectIntegratorBuilder;

		/// <summary>
		///		"ProjectSettingsChanged" specifies that project settings (tm/tb) is changed
		/// </summary>
		public string Key => "ProjectSettingsChanged";

		/// <summary>
		///		It is possible that process notifications will be loading before projects, therefore this method specifies whether
		///		project with current id is exists.
		/// </summary>
		/// <param name="guid">The project id</param>
		/// <returns>True - if message is ready for processing; False - when it is not</returns>
		public bool CanProcessFor(Guid guid) => _projectManagementService.Projects.Any(project => project.Guid == guid);

		/// <summary>
		/// Gets project id from payload
		/// </summary>
		/// <param name="payload">The JSON payload with required parameters</param>
		/// <returns>The project id</returns>
		public Guid GetTargetId(string payload)
		{
			var payloadModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ProjectSettingsChangedModel>(payload);
			return payloadModel.ProjectId.ToGuid();
		}
		public ProjectSettingsChangedMessage(IProjectManagementService projectManagementService, IApiClientBuilder apiClientBuilder, ILoggerFactory loggerFactory,
			ILanguageCloudProjectIntegratorBuilder languageCloudProjectIntegratorBuilder)
		{
			_projectManagementService = projectManagementService;
			_apiClientBuilder = apiClientBuilder;
			_loggerFactory = loggerFactory;
			// The factory is kept as well, because ProcessAsync creates a second logger for the
			// exception parser.
			_logger = _loggerFactory.CreateLogger<ProjectSettingsChangedMessage>();
			_languageCloudProjectIntegratorBuilder = languageCloudProjectIntegratorBuilder;
		}

		/// <summary>
		///		Execution using passed payload, when current user is the part of the project
		/// </summary>
		/// <param name="payload">JSON payload</param>
		public async Task ProcessAsync(string payload)
		{
			var message = Newtonsoft.Json.JsonConvert.DeserializeObject<ProjectSettingsChangedModel>(payload);
			var projectGuid = message.ProjectId.ToGuid();
			_logger.LogInformation($"Processing {Key} message for {projectGuid}");

			// The group ids are copied into an array before being passed to the operation; a null
			// GroupIds would throw here.
			var ids = message.GroupIds.ToArray();

			// There is no null check here, so this relies on CanProcessFor having confirmed that
			// the project exists.
			var project = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == projectGuid);
			// The client is built for the project's own account, so the call goes to that tenant.
			IStudioBFFService service = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);

			var localLcBuilderLogger = _loggerFactory.CreateLogger<LanguageCloudProjectBuilder>();
			var exceptionParser = new CloudExceptionParser(localLcBuilderLogger);

			var projectIntegrator = _languageCloudProjectIntegratorBuilder.Build(_projectManagementService);

			// ConfigureAwait(false) means nothing after this await runs on the UI context; the
			// operation result is not checked.
			var operationResult = await project.ExecuteOperationAsync("RefreshProjectSettingsOperation",
				service, projectIntegrator, exceptionParser, ids, null, null)
				.ConfigureAwait(false);
		}
	}
}
