using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	/// <summary>
	/// Builds an implementation of <see cref="IFileVersionsHandler"/> interface.
	/// </summary>
	public interface IFileVersionsHandlerBuilder
	{
		/// <summary>
		/// Handlers are built per project, so a handler should not be reused for another project.
		/// </summary>
		IFileVersionsHandler BuildFileVersionsHandler(IProject project);
	}
}
