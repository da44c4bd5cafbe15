using System;

namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a manual task
	/// </summary>
	public interface IManualTask : 
		IScheduledTask, ITaskBase
	{
		/// <summary>
		/// gets the user this task is assigned to
		/// </summary>
		IUser AssignedTo { get; }
		/// <summary>
		/// gets the user that last assigned this task
		/// </summary>
		IUser AssignedBy { get; }
		/// <summary>
		/// gets the date and time when the task was last assigned
		/// </summary>
		DateTime AssignedAt { get; }
        /// <summary>
        /// gets and sets the due date for the task
        /// </summary>
        DateTime DueDate { get; set; }
        /// <summary>
        /// Gets wheter the manual task can be executed locally, or the
        /// execution is only run server side
        /// </summary>
        bool IsLocallyExecutable { get; }
		/// <summary>
		/// gets the workflow stage for this task
		/// </summary>
		WorkflowStage WorkflowStage { get; }
		/// <summary>
		/// gets the manual task template for this task
		/// </summary>
		IManualTaskTemplate ManualTaskTemplate { get; }
		/// <summary>
		/// gets all files for this manual task
		/// </summary>
		IManualTaskFile[] Files { get; }
		/// <summary>
		/// gets all translatable files for this manual task
		/// </summary>
		IManualTaskFile[] TranslatableFiles { get; }
        /// <summary>
        /// updates the task status
        /// </summary>
        void UpdateTaskStatus(TaskStatus newTaskStatus);
        /// <summary>
        /// Project to which this task belongs
        /// </summary>
        IProject Project { get; set; }
        /// <summary>
        /// set status 
        /// </summary>
        /// <param name="status"></param>
        void SetStatus(TaskStatus status);                                   
	}
}
