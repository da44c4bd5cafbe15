/*
 * Contract for composing a project operation through Build, which takes no arguments.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public interface IProjectOperationsComposer
	{
		IProjectOperation Build();
	}
}
