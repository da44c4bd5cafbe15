using System;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Templates
{
	/// <summary>
	/// A row of the template manager's list: a project template, local or held on a server. Name
	/// and description are edited on the template itself and kept when it is saved.
	/// </summary>
	public class ProjectTemplateModel : ViewModelBase
	{
		public ProjectTemplateModel(IProjectTemplate projectTemplate)
		{
			ProjectTemplate = projectTemplate ?? throw new ArgumentNullException(nameof(projectTemplate));
		}

		public IProjectTemplate ProjectTemplate { get; }

		public Guid Guid => ProjectTemplate.Guid;

		public string Name => ProjectTemplate.Name;

		public string Description => ProjectTemplate.Description;

		public string FilePath => ProjectTemplate.FilePath;

		public bool IsServerTemplate => ProjectTemplate.IsGSTemplate();

		/// <summary>
		/// Saves the template and tells the list that its name and description may have changed in
		/// the settings dialog.
		/// </summary>
		public void Save()
		{
			ProjectTemplate.Save();
			RaisePropertyChanged(nameof(Name));
			RaisePropertyChanged(nameof(Description));
			RaisePropertyChanged(nameof(FilePath));
		}
	}
}
