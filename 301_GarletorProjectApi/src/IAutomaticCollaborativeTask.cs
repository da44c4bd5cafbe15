namespace Garletor.ProjectApi
{
	/// <summary>
	/// An automatic task of a project that the project's users share: the task a project creates to run task
	/// templates on its files, whose progress and results the batch tasks and project wizards show.
	/// </summary>
	public interface IAutomaticCollaborativeTask : IAutomaticTask, IScheduledTask, ITaskBase
	{
	}
}
