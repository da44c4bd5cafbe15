/*
 * Declares a task's view of one project file: its purpose, its task, a parent task file, and
 * completion state from ITaskEntity.
 */
using System;

namespace Garletor.ProjectApi
{
	public interface ITaskFile : ITaskEntity
	{
		Guid Id { get; }

		IProjectFile ProjectFile { get; }

		FilePurpose Purpose { get; }

		ITaskFile ParentTaskFile { get; }

		ITaskBase Task { get; }

		Guid ProjectFileId { get; }
	}
}
