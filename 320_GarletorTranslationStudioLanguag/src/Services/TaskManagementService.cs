using System.Net;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Services
{
	/// <summary>
	/// Asks the cloud about a task through the signed-in account's BFF client. The cloud gives a task's details only to
	/// the user the task is assigned to: it refuses (forbidden) or does not find the task for anyone else.
	/// </summary>
	public class TaskManagementService : ITaskManagementService
	{
		public Task<TaskDetailsResponse> GetTaskDetails(string taskId, IStudioBFFService studioBFFService)
		{
			return studioBFFService.GetTaskDetailsAsync(taskId);
		}

		public async Task<bool> IsTaskAssignedToCurrentUser(string taskId, IStudioBFFService studioBFFService)
		{
			try
			{
				return await GetTaskDetails(taskId, studioBFFService).ConfigureAwait(false) != null;
			}
			catch (ApiForbiddenException)
			{
				return false;
			}
			catch (ApiErrorException exception) when (exception.StatusCode == HttpStatusCode.NotFound)
			{
				return false;
			}
		}
	}
}
