/*
 * Takes one language file, matching the single-file rule of SelectedGetSpecificFileCondition.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IGetSpecificFileVersionWorker
	{
		void Execute(IProject project, ILanguageFile languageFile);
	}
}
