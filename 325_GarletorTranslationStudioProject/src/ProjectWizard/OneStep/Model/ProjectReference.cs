using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.MultiSelectComboBox.API;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model
{
	/// <summary>
	/// What a new project is based on in the one-step wizard: a project template or an earlier project, listed under
	/// its group in the template picker.
	/// </summary>
	public class ProjectReference
	{
		private ProjectReference(IProjectConfiguration configuration, ProjectReferenceType type, string name, string filePath, IItemGroup group)
		{
			Configuration = configuration;
			Type = type;
			Name = name;
			FilePath = filePath;
			Group = group;
		}

		public static ProjectReference FromTemplate(IProjectTemplate template, IItemGroup group)
		{
			return new ProjectReference(template, ProjectReferenceType.Template, template.Name, template.FilePath, group);
		}

		public static ProjectReference FromProject(IProject project, IItemGroup group)
		{
			return new ProjectReference(project, ProjectReferenceType.Project, project.Name, project.ProjectFilePath, group);
		}

		public IProjectConfiguration Configuration { get; }

		public IProjectTemplate Template => Configuration as IProjectTemplate;

		public IProject Project => Configuration as IProject;

		public ProjectReferenceType Type { get; }

		public string Name { get; }

		public string FilePath { get; }

		public IItemGroup Group { get; }

		/// <summary>
		/// The source language of the first language direction the template or project has; null when it has none.
		/// </summary>
		public Language DefaultSourceLanguage => Configuration.LanguageDirections.FirstOrDefault()?.SourceLanguage;

		/// <summary>
		/// The target languages of the directions from <see cref="DefaultSourceLanguage"/>, in their order.
		/// </summary>
		public List<Language> DefaultTargetLanguages => Configuration.LanguageDirections
			.Where(direction => Equals(direction.SourceLanguage, DefaultSourceLanguage))
			.Select(direction => direction.TargetLanguage).Distinct().ToList();

		public int GetDefaultTargetLanguageCount()
		{
			return DefaultTargetLanguages.Count;
		}

		/// <summary>
		/// Why the template or project can't be used (its file is gone), or null when it can.
		/// </summary>
		public string Validate()
		{
			if (!string.IsNullOrEmpty(FilePath) && !File.Exists(FilePath))
			{
				return string.Format(Type == ProjectReferenceType.Template
					? StringResources.ProjectReference_TemplateNotFound
					: StringResources.ProjectReference_ProjectNotFound, FilePath);
			}
			return null;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
