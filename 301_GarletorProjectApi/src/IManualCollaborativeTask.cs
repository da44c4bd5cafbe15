using System;

namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a task that has the possibility to be assigned to multiple users
	/// </summary>
    public interface IManualCollaborativeTask : IManualTask, IScheduledTask, ITaskBase, ICollaborativeTask<IManualTaskFile>
	{
        /// <summary>
        /// assigns the task to a user
        /// </summary>
        void Assign(IUser user, String comment);

        /// <summary>
        /// assigns the task to a user
        /// </summary>
        /// <param name="assignedBy">the user that does the assignment</param>
        /// <param name="assignedTo">the user to assign the task to</param>
        void Assign(IUser assignedBy, IUser assignedTo, String comment);
	}
}
