/*
 * Extension methods that turn a task id or a Guid into a string id through the platform's ToId
 * extension.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Helpers
{
	public static class GuidToMongoIdConverter
	{
		public static string ConvertToMongoId(this TaskId taskId)
		{
			// Only the first Guid of the task id is converted; an empty array gives default(Guid).
			var taskGuid = taskId.ToGuidArray().FirstOrDefault();
			return taskGuid.ToId();
		}

		public static string ConvertToMongoId(this Guid guid)
		{
			return guid.ToId();
		}
	}
}
