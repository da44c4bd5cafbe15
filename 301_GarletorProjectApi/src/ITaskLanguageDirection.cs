/*
 * Declares one language direction of a task, with completion state from ITaskEntity.
 */
namespace Garletor.ProjectApi
{
	public interface ITaskLanguageDirection : ITaskEntity
	{
		ILanguageDirection LanguageDirection { get; }
	}
}
