namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a file involved in a manual task
	/// </summary>
	public interface IManualTaskFile : ITaskFile, ITaskEntity
	{
		/// <summary>
		/// marks this task file as complete
		/// </summary>
		new void Complete();
	}
}
