/*
 * Holds the group identifier string for the projects filter browser control.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
	internal static class OpenServerProjectConstants
	{
		public const string ProjectsFilterBrowserGroupId = "ProjectFilterBrowserControl";
	}
}
