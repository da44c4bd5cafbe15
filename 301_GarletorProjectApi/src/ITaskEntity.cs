/*
 * Declares the completion, failure and execution result state that task files and task language
 * directions share.
 */
namespace Garletor.ProjectApi
{
	public interface ITaskEntity
	{
		bool IsComplete { get; }

		IExecutionResult Result { get; }

		bool IsFailed { get; }
	}
}
