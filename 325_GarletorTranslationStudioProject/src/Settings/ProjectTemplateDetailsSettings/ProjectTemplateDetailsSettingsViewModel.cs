/*
 * Holds editable copies of a project template's name, description and location, plus a flag for
 * whether its start task contains the MTQE analysis subtask. Name and location are checked by
 * static custom validators, and SaveProjectTemplate writes all the values back to the template.
 * The constructor and Reset read the flag from the start task's subtask ids. SaveProjectTemplate
 * adds or removes the workflow's matching task template in the subtask array to match the flag.
 * The name validator reaches the template list through the validation context's object instance,
 * so that instance must be this view model.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using ValidationContext = System.ComponentModel.DataAnnotations.ValidationContext;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.ProjectTemplateDetailsSettings
{
	public class ProjectTemplateDetailsSettingsViewModel : ValidationViewModelBase
	{
		/// <summary>
		/// The static name validator reads this field through the validation context to compare
		/// template Guids.
		/// </summary>
		internal IProjectTemplate ProjectTemplate;

		public ProjectTemplateDetailsSettingsViewModel(ICommand browseCommand, IProjectTemplate projectTemplate)
		{
            BrowseCommand = browseCommand;
            ProjectTemplate = projectTemplate;
            ProjectTemplateName = ProjectTemplate.Name;
            ProjectTemplateDescription = ProjectTemplate.Description;
            ProjectTemplateLocation = ProjectTemplate.ProjectLocation;
            // This is true only when a start task exists and one of its subtasks has the MTQE
            // analysis id. A null start task makes the expression null, which "== true" turns into
            // false.
            GenerateSdlxliffReport = ProjectTemplate.StartTaskTemplate?.SubTaskTemplates.Any(t => t.Id.Equals("Garletor.ProjectApi.AutomaticTasks.MtqeAnalysis")) == true;
        }

        public ICommand BrowseCommand { get; }

        /// <summary>
		/// Gets or sets the project template location.
        /// a custom validation attribute is used here to validate.
		/// </summary>
        [CustomValidation(typeof(ProjectTemplateDetailsSettingsViewModel), "ValidateProjectTemplateLocation")]
        public string ProjectTemplateLocation
        {
            get
            {
                return Get(() => ProjectTemplateLocation);
            }
            set
            {
                // Null and empty values are stored unchanged; any other value is trimmed, so "
                // C:\Templates " becomes "C:\Templates".
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                }

                Set(() => ProjectTemplateLocation, value);
            }
        }

         /// <summary>
		/// Gets or sets the project template description.
		/// </summary>
		public string ProjectTemplateDescription
        {
            get { return Get(() => ProjectTemplateDescription); }
            set
            {
                // allow any characters and filled or empty
                Set(() => ProjectTemplateDescription, value);
            }
        }

        /// <summary>
		/// Gets or sets the project template name.
        /// a custom validation method is used here to validate
		/// </summary>
        [CustomValidation(typeof(ProjectTemplateDetailsSettingsViewModel), "ValidateProjectTemplateName")]
        public string ProjectTemplateName
        {
            get { return Get(() => ProjectTemplateName); }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                }

                Set(() => ProjectTemplateName, value);
            }
        }

		public bool IsSdlxliffReportVisible => ProjectTemplate.IsGSTemplate();

		public bool GenerateSdlxliffReport { get { return Get(() => GenerateSdlxliffReport); } set { Set(() => GenerateSdlxliffReport, value); } }

		public static ValidationResult ValidateProjectTemplateLocation(string location, ValidationContext context)
        {
            // An empty location is accepted, so a template may have no location at all.
            if (string.IsNullOrEmpty(location))
            {
                return ValidationResult.Success;
            }

            try
            {
                // Relative paths are rejected, and the catch returns the same message whenever
                // Path.IsPathRooted throws.
                if (!Path.IsPathRooted(location))
                {
                    return new ValidationResult(StringResources.ProjectDetailsSettingsPageControl_LocationIsRooted_Error);
                }
            }
            catch
            {
                return new ValidationResult(StringResources.ProjectDetailsSettingsPageControl_LocationIsRooted_Error);
            }

            // The offending part reported in invalidName is appended to the message after a space.
            if (!Validation.IsValidPath(location, out string invalidName))
            {
                return new ValidationResult(StringResources.ProjectDetailsSettingsPageControl_Validation_InvalidLocation + " " + invalidName);
            }

            return ValidationResult.Success;
        }

        public static ValidationResult ValidateProjectTemplateName(string name, ValidationContext context)
        {
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(StringResources.ProjectTemplateDetailsSettingsPageControl_Validation_EmptyName);
            }

            // The template file extension is added so the name is checked as the file name it will
            // become.
            if (!Validation.IsValidFileName(name + FileTypes.TemplateFileExtension, out string invalidName))
            {
                return new ValidationResult(StringResources.ProjectTemplateDetailsSettingsPageControl_Validation_InvalidName + " " + invalidName);
            }

            var projectTemplateViewModel = context.ObjectInstance as ProjectTemplateDetailsSettingsViewModel;
            // Names are compared with ==, so the match is case-sensitive. A match with the same
            // Guid is the template being edited and does not count as a conflict.
            var current = projectTemplateViewModel.ProjectTemplate.ProjectsProvider.ProjectTemplates.FirstOrDefault(template => template.Name == name);
            if (current != null && current.Guid != projectTemplateViewModel.ProjectTemplate.Guid)
            {
                return new ValidationResult(StringResources.ProjectTemplateDetailsSettingsPageControl_Validation_ExistingName);
            }

            return ValidationResult.Success;
        }
        
        /// <summary>
        /// This method copies the values without running the validators itself.
        /// </summary>
        public void SaveProjectTemplate()
        {
            ProjectTemplate.Name = this.ProjectTemplateName;
            ProjectTemplate.Description = this.ProjectTemplateDescription;
            ProjectTemplate.ProjectLocation = this.ProjectTemplateLocation;

            if (GenerateSdlxliffReport)
            {
                // The workflow's MTQE template is appended only when no subtask has its id yet, so
                // saving twice does not add it twice. When there is no start task, nothing is
                // added.
                if (ProjectTemplate.StartTaskTemplate != null && !ProjectTemplate.StartTaskTemplate.SubTaskTemplates.Any(t => t.Id.Equals("Garletor.ProjectApi.AutomaticTasks.MtqeAnalysis")))
                {
                    var mtqeTaskTemplate = ProjectTemplate.ProjectsProvider.Workflow.AutomaticTaskTemplates
                        .FirstOrDefault(t => t.Id.Equals("Garletor.ProjectApi.AutomaticTasks.MtqeAnalysis"));

                    ProjectTemplate.StartTaskTemplate.SubTaskTemplates = ProjectTemplate.StartTaskTemplate.SubTaskTemplates.Append(mtqeTaskTemplate).ToArray();
                }
            }

            if (!GenerateSdlxliffReport)
			{
				if(ProjectTemplate.StartTaskTemplate?.SubTaskTemplates.Any(t => t.Id.Equals("Garletor.ProjectApi.AutomaticTasks.MtqeAnalysis")) == true)
                {
				    var mtqeTaskTemplate = ProjectTemplate.ProjectsProvider.Workflow.AutomaticTaskTemplates
				        .FirstOrDefault(t => t.Id.Equals("Garletor.ProjectApi.AutomaticTasks.MtqeAnalysis"));
				    // Array.IndexOf finds the workflow's template instance in the array using
				    // Equals. The array is rebuilt through a list because items cannot be removed
				    // from an array in place.
				    var mtqeTemplateIndex = Array.IndexOf(ProjectTemplate.StartTaskTemplate.SubTaskTemplates, mtqeTaskTemplate);
				    var subTaskList = ProjectTemplate.StartTaskTemplate.SubTaskTemplates.ToList();
				    subTaskList.RemoveAt(mtqeTemplateIndex);
				    ProjectTemplate.StartTaskTemplate.SubTaskTemplates = subTaskList.ToArray();
                }
            }
        }

        public void Reset()
        {
            // Only the MTQE flag is read again from the template; name, description and location
            // keep their edited values.
            GenerateSdlxliffReport = ProjectTemplate.StartTaskTemplate?.SubTaskTemplates.Any(t => t.Id.Equals("Garletor.ProjectApi.AutomaticTasks.MtqeAnalysis")) == true;
        }
    }
}
