/*
 * Declares storage and lookup of task files. Most lookups key on a project file id and return the
 * current task file, its full history, or the last manual task file assigned to or by a given
 * user. The cloud variant also takes the project origin, and single task files can be fetched by
 * their own id.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface IProjectTaskFileManager
	{
		ITaskFile Add(ITaskFile taskFile);

		ITaskFile GetCurrentCloudTaskFile(Guid projectFileId, string projectOrigin);

		ITaskFile GetCurrentTaskFile(Guid projectFileId);

		IManualTaskFile GetLastLocalTaskFileAssignedToMe(Guid projectFileId, IUser projectCurrentUser);

		IManualTaskFile GetLastTaskFileAssignedByMe(Guid projectFileId, IUser projectCurrentUser);

		IManualTaskFile GetLastTaskFileAssignedToMe(Guid projectFileId, IUser projectCurrentUser);

		ITaskFile GetTaskFile(Guid taskFileId);

		List<ITaskFile> GetTaskFileHistory(Guid projectFileId);

		void Remove(ITaskFile taskFile);
	}
}
