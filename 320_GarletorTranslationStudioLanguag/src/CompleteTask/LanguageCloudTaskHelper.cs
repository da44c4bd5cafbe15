/*
 * Fetches task details through the task management service and turns known cloud failures into
 * user messages. Account errors (authentication, authorization, entity or argument) show the
 * wrong-account message, and an offline error shows the no-connection message. Both cases return
 * null, which ExecuteAsync treats as a stop. Every failure is logged first, and any other
 * exception is rethrown unchanged.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
    /// <summary>
    /// Helper for all language cloud tasks
    /// </summary>
    public class LanguageCloudTaskHelper: ILanguageCloudTaskHelper
	{
		private readonly ITaskManagementService _taskManagementService;
		private readonly IMessageService _messageService;

		public LanguageCloudTaskHelper(
			ITaskManagementService taskManagementService,
			IMessageService messageService)
		{
			_taskManagementService = taskManagementService;
			_messageService = messageService;
		}

		public async Task<TaskDetailsResponse> RetrieveTaskDetailsAsync(string taskId, IStudioBFFService studioBFFService,
			ILogger logger)
		{
			try
			{
				return await _taskManagementService.GetTaskDetails(taskId, studioBFFService);
			}
			catch (Exception e)
			{
				logger.LogError(e, "An error occurred ");
				// ArgumentException is grouped with the account errors here, so it also shows the
				// wrong-account message.
				if (e is LanguageCloudAuthenticationException || e is LanguageCloudAuthorizationException ||  e is AuthenticationException || e is LanguageCloudEntityException || e is ArgumentException)
				{
					_messageService.ShowInformation(StringResources.CompleteTask_WrongAccountMessage);
					return null;
				}
				if (e is LanguageCloudOfflineException)
				{
					_messageService.ShowInformation(StringResources.NoInternetConnectionMessage);
					return null;
				}

				throw;
			}
		}

    }
}
