/*
 * Builds a display label "type name: file name" for a task.
 */
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public static class TaskDetailsHelper
	{
		public static string GetTaskDisplayName(TaskDetailsResponse taskResponse)
		{
			var taskNamesSource = new Dictionary<string, string> {
			{ Constants.TaskTypeTranslation, StringResources.TaskTypeTranslation },
			{ Constants.TaskTypeReview, StringResources.TaskTypeReview },
			{ Constants.TaskTypeDtp, StringResources.TaskTypeDtp },
			{ Constants.TaskTypeFinalCheck, StringResources.TaskTypeFinalCheck }};

			// If the basic type is one of the four known constants, its localized name is used.
			// Any other type falls back to the response's own description. A null type makes
			// ContainsKey throw.
			var taskDescription = taskNamesSource.ContainsKey(taskResponse.TaskBasicType) ? taskNamesSource[taskResponse.TaskBasicType] : taskResponse.Description;

			return taskDescription + ": " + taskResponse.FileName;
		}
	}
}
