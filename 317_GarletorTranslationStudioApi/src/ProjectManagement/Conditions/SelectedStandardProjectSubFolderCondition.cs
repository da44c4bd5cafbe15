/*
 * Reuses the project-folder condition, but the constructor sets AllowRootFolder to false before
 * any check runs.
 */
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
	public class SelectedStandardProjectSubFolderCondition : SelectedProjectFolderCondition
	{
		public SelectedStandardProjectSubFolderCondition()
		{
			AllowRootFolder = false;
		}
	}
}
