/*
 * Accepts a file selection only when every selected file is an ILocalizableFile; an empty
 * selection passes, because All returns true.
 */
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
	public class SelectedLocalizableFileCondition : SelectedFileCondition
	{
		protected override bool AreFilesSupported(IProjectFile[] files)
		{
			return files.All(file => file is ILocalizableFile);
		}
	}
}
