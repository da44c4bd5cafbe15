/*
 * Builds settings dialogs for a project, a project template or one translatable file. Each method
 * only returns an ISettingsDialog.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public interface IProjectSettingsDialogBuilder
    {
        ISettingsDialog CreateProjectSettingsDialog(IProject project);

        /// <summary>
        /// Same as the one-argument overload, but with an ISettingsUIFilter that is passed in along
        /// with the project.
        /// </summary>
        ISettingsDialog CreateProjectSettingsDialog(IProject project, ISettingsUIFilter filter);

        ISettingsDialog CreateProjectSettingsFileTypesDialog(IProject project);

        ISettingsDialog CreateProjectTemplateSettingsDialog(IProjectTemplate projectTemplate);

        ISettingsDialog CreateTranslatableFileSettingsDialog(ITranslatableFile translatableFile);
  }
}
