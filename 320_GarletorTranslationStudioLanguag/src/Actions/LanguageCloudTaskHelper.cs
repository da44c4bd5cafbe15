/*
 * Fetches task details through the task management service and turns known failures into a user
 * message and a null result. Authentication, authorization, entity and argument errors show the
 * wrong-account message, and offline errors show the no-connection message. Any other exception is
 * rethrown to the caller.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;
using System.Threading.Tasks;
using System.Security.Authentication;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    public static class LanguageCloudTaskHelper
    {
        public static async Task<TaskDetailsResponse> RetrieveTaskDetails(string taskId, IStudioBFFService studioBFFService,
            ITaskManagementService taskManagementService, IMessageService messageService, ILogger logger)
        {
            try
            {
                return await taskManagementService.GetTaskDetails(taskId, studioBFFService);
            }
            catch (Exception ex)
            {
                // Every exception is logged before it is sorted, so errors that are rethrown are
                // also logged here.
                logger.LogError(ex, "An error occured ");
                if (ex is LanguageCloudAuthenticationException or LanguageCloudAuthorizationException or AuthenticationException
                    or LanguageCloudEntityException or ArgumentException)
                {
                    messageService.ShowInformation(StringResources.CompleteTask_WrongAccountMessage);
                    // A null return means the failure has already been shown to the user.
                    return null;
                }

                if (ex is LanguageCloudOfflineException)
                {
                    messageService.ShowInformation(StringResources.NoInternetConnectionMessage);
                    return null;
                }

                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
    }
}
