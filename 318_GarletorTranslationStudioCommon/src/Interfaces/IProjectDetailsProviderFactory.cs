using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	/// <summary>
	/// This interface is implemented by components which initialize an implementation of <see cref="IGeneralProjectDetailsProvider"/> component.
	/// </summary>
	public interface IProjectDetailsProviderFactory
	{
		/// <summary>
		/// This method initialize an implementation of <see cref="IGeneralProjectDetailsProvider"/> interface used to build project details panel.
		/// </summary>
		/// <returns></returns>
		IGeneralProjectDetailsProvider CreateProjectDetailsProvider();

		/// <summary>
		/// This method checks if the given <paramref name="project"/> is supported by this factory.
		/// </summary>
		/// <param name="project"></param>
		bool IsProjectSupported(IProject project);
	}
}
