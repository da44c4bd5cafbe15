/*
 * Returns the template used for cloud projects, asking the projects provider for it by its fixed
 * resource name. When none comes back, it makes one under the given default location and marks its
 * origin. It writes that template to disk only if no file exists at that path yet.
 */
using System.IO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.TranslationStudio.LanguageCloud.Builders
{
	public class LanguageCloudProjectTemplateBuilder : ILanguageCloudProjectTemplateBuilder
	{
		private const string ProjectOrigin = "LC project";
		/// <summary>
		/// The lock object is static, so every builder instance uses it and only one save check
		/// runs at a time across all of them.
		/// </summary>
		private static readonly object _projectTemplateLock = new object();
		private readonly IProjectsProvider _projectsProvider;
		private readonly IFile _fileUitl;

		public LanguageCloudProjectTemplateBuilder(IProjectsProvider projectsProvider, IFile fileUitl)
		{
			_projectsProvider = projectsProvider;
			_fileUitl = fileUitl;
		}

		public IProjectTemplate GetProjectTemplate(string defaultTemplateLocation)
		{
			var projectTemplateLCProject = _projectsProvider.CreateProjectTemplate(StringResources.LCProjectTemplate_Name);
			if (projectTemplateLCProject == null)
			{
				var templatePath = Path.Combine(defaultTemplateLocation, StringResources.LCProjectTemplate_Name + FileTypes.TemplateFileExtension);
				projectTemplateLCProject = _projectsProvider.CreateNewProjectTemplate(StringResources.LCProjectTemplate_Name,
					StringResources.LCProjectTemplate_Description, templatePath);
				projectTemplateLCProject.Settings.GetSettingsGroup<Garletor.ProjectApi.Implementation.ProjectSettings.ProjectSettings>().ProjectOrigin = ProjectOrigin;

				//Updating the Project Template is not thread safe, so we must lock it.
				lock (_projectTemplateLock)
				{
					// The existence check sits inside the lock, so a template file already written
					// by another caller is not saved over. The unsaved template is still returned.
					if (!_fileUitl.Exists(templatePath))
					{
						projectTemplateLCProject.Save();
					}
				}
			}

			return projectTemplateLCProject;
		}
	}
}
