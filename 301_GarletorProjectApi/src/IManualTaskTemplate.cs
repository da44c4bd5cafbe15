namespace Garletor.ProjectApi
{
	/// <summary>
	/// represents a manual task template
	/// </summary>
	public interface IManualTaskTemplate : ITaskTemplate
	{
		/// <summary>
		/// gets or sets the workflow stage for this task template
		/// </summary>
		WorkflowStage WorkflowStage { get; set; }
		/// <summary>
		/// gets whether this task template was imported
		/// </summary>
        new bool IsImported { get; }
	}
}
