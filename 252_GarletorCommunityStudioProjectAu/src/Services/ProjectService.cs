/*
 * Lists the project templates found across every projects provider of the injected application,
 * keeping only templates whose file exists on disk, and maps them to ProjectTemplateInfo. Both
 * methods throw InvalidOperationException when the application was not injected or no template
 * qualifies. The default template is the one named "Default" in any letter case, otherwise the
 * first template in the list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AutoMapper;
using NLog;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.ProjectApi;
using Unity;

namespace Garletor.Community.Studio.Project.Automation.Service.Services
{
	public class ProjectService : IProjectService
	{
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Unity fills this property after construction, so it is null when the service is created
		/// some other way.
		/// </summary>
		[Dependency]
		public IApplication Application { get; set; }

		/// <summary>
		/// Get the project templates
		/// </summary>
		/// <returns>IEnumerable of ProjectTemplateInfo</returns>
		public IEnumerable<ProjectTemplateInfo> GetProjectTemplates()
		{
			_logger.Info("GetProjectTemplates() method was triggered");

			var projectTemplates = new List<IProjectTemplate>();
			if (Application == null)
			{
				_logger.Info("Application is null");

				throw new System.InvalidOperationException("No project templates are defined");
			}

			foreach (var allProjectsProvider in Application.AllProjectsProviders)
			{
				// Each provider is opened with a null second argument, and its templates are
				// filtered by file existence below.
				foreach (var projectTemplate in Application.GetProjectsProvider(allProjectsProvider, null)
					.ProjectTemplates)
				{
					if (File.Exists(projectTemplate.FilePath))
					{
						try
						{
							projectTemplates.Add(projectTemplate);
						}
						catch (System.Exception ex)
						{
							_logger.Error($"{MethodInfo.GetCurrentMethod().Name} \n {ex}");
						}
					}
				}
			}

			if (projectTemplates == null || !projectTemplates.Any())
			{
				_logger.Info($"Project Templates are empty and cannot be defined");
				throw new System.InvalidOperationException("No project templates are defined");
			}

			// The AutoMapper static mapper must already have a map from IProjectTemplate to
			// ProjectTemplateInfo.
			return Mapper.Map<List<ProjectTemplateInfo>>(projectTemplates);
		}

		public ProjectTemplateInfo GetDefaultProjectTemplate()
		{
			// Any exception from GetProjectTemplates passes through to the caller.
			var templates = GetProjectTemplates();
			var defaultTemplate =
				templates.FirstOrDefault(x => x.Name.Equals("Default", System.StringComparison.InvariantCultureIgnoreCase));
			if (defaultTemplate == null)
			{
				defaultTemplate = templates.FirstOrDefault();
			}
			return defaultTemplate;
		}
	}
}
