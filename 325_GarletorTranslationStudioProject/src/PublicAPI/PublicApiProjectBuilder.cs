using System;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.API;

namespace Garletor.TranslationStudio.ProjectManagement.PublicAPI
{
	/// <summary>
	/// Makes the public form of a project: its information and its language files through the files builder. No project
	/// (null) gives null.
	/// </summary>
	internal class PublicApiProjectBuilder : IPublicApiProjectBuilder
	{
		private readonly IPublicApiFilesBuilder _filesBuilder;

		public PublicApiProjectBuilder(IPublicApiFilesBuilder filesBuilder)
		{
			_filesBuilder = filesBuilder;
		}

		public MideLix.API.Projects.IProject Build(IProject project)
		{
			if (project == null)
			{
				return null;
			}

			var info = new PublicProjectInfo
			{
				Id = project.Guid,
				Uri = GetUri(project),
				Name = project.Name,
				Description = project.Description,
				CreatedAt = project.CreatedAt,
				// The project API keeps "no due date" as the largest date.
				DueDate = project.DueDate == DateTime.MaxValue ? null : project.DueDate,
				SourceLanguage = project.SourceLanguage?.IsoAbbreviation,
				TargetLanguages = (project.TargetLanguages ?? new Core.Globalization.Language[0]).Select(language => language.IsoAbbreviation).ToList(),
				LocalProjectFolder = project.LocalDataFolder,
				CreatedBy = project.CreatedBy?.UserId,
				ProjectOrigin = project.ProjectOrigin,
				IsCompleted = project.Status == ProjectStatus.Completed
			};

			var files = (project.GetAllProjectFiles() ?? new IProjectFile[0]).OfType<ILanguageFile>()
				.Select(file => _filesBuilder.Build(file)).ToList();

			return new PublicProject(info, files);
		}

		private static Uri GetUri(IProject project)
		{
			if (project.IsPublished && project.PublishProjectOperation?.ServerUri != null)
			{
				return project.PublishProjectOperation.ServerUri;
			}

			return string.IsNullOrEmpty(project.ProjectFilePath) ? null : new Uri(project.ProjectFilePath);
		}
	}
}
