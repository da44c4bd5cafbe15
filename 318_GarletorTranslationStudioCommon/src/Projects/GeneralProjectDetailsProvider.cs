/*
 * Builds three lists of labelled detail rows: one for a single project file, one for a set of
 * files and one for a project. Each row pairs a localized caption with a private getter that turns
 * the object into display text, and with a Text or Progress display type. Each virtual Create
 * method builds its list once into a protected field and then returns that same instance on every
 * later call. The getters count files that are not translatable, or that lack statistics, as zero
 * words or zero progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.Projects
{
	public class GeneralProjectDetailsProvider : IGeneralProjectDetailsProvider
	{
		/// <summary>
		/// Each cached row list stays null until its Create method first runs. A subclass that
		/// fills a field beforehand has its own rows returned instead of the defaults.
		/// </summary>
		protected List<ExpanderItemModel<IProjectFile>> _fileDetails;
		protected List<ExpanderItemModel<IEnumerable<IProjectFile>>> _multipleFileDetails;
		protected List<ExpanderItemModel<IProject>> _projectDetails;

		/// <summary>
		/// Prepares the file details with the correspondent tab
		/// </summary>
		/// <returns>Details of single project file</returns>
		public virtual List<ExpanderItemModel<IProjectFile>> CreateFileDetails()
		{
			// The list is built only once, so any change a caller makes to the returned list is
			// seen by every later caller.
			if (_fileDetails == null)
			{
				// The list order follows the order of these initializers. The two Progress rows
				// have getters that return a bare number string.
				_fileDetails = new List<ExpanderItemModel<IProjectFile>>
				{
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_Name,
						GetFileName,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_ProgressBySegments,
						GetProgressPercentageBySegments,
						ExpanderItemModelType.Progress),
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_ProgressByWords,
						GetProgressPercentageByWords,
						ExpanderItemModelType.Progress),
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_LastModified,
						GetLastModified,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_Size,
						GetFileSize,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_Location,
						GetFileLocation,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_WordCount,
						GetSingelFileWordCount,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_Usage,
						GetFileUsage,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProjectFile>(
						StringResources.FileDetail_FileTypeIdentifier,
						GetFileTypeIdentifier,
						ExpanderItemModelType.Text),
				};
			}

			return _fileDetails;
		}

		/// <summary>
		/// Prepares the multiple file details with the correspondent tab
		/// </summary>
		/// <returns>Details of multiple project files</returns>
		public virtual List<ExpanderItemModel<IEnumerable<IProjectFile>>> CreateMultipleFileDetails()
		{
			if (_multipleFileDetails == null)
			{
				_multipleFileDetails = new List<ExpanderItemModel<IEnumerable<IProjectFile>>>
				{
					new ExpanderItemModel<IEnumerable<IProjectFile>>(
						StringResources.FileDetail_Files,
						GetFilesCount,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IEnumerable<IProjectFile>>(
						StringResources.FileDetail_Size,
						GetFilesSize,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IEnumerable<IProjectFile>>(
						StringResources.FileDetail_Words,
						GetFilesWords,
						ExpanderItemModelType.Text),
				};
			}

			return _multipleFileDetails;
		}

		/// <summary>
		/// Prepares the project details with the correspondent tab
		/// </summary>
		/// <returns>Details of project</returns>
		public virtual List<ExpanderItemModel<IProject>> CreateProjectDetails()
		{
			if (_projectDetails == null)
			{
				_projectDetails = new List<ExpanderItemModel<IProject>>
				{
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_Name,
						GetProjectName,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_Description,
						GetProjectDescription,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_Progress,
						GetProgressPercentage,
						ExpanderItemModelType.Progress),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_CreatedOn,
						GetCreatedAtName,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_Customer,
						GetCustomerName,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_Status,
						GetProjectStatus,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_DueBy,
						GetDueByName,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_Location,
						GetProjectLocationName,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_WordCount,
						GetProjectWordCount,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_Files,
						FilesCountInformation,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_ProjectTemplate,
						GetProjectTemplate,
						ExpanderItemModelType.Text),
					new ExpanderItemModel<IProject>(
						StringResources.ProjectDetail_ReferenceProject,
						GetReferenceProject,
						ExpanderItemModelType.Text),
				};
			}

			return _projectDetails;
		}

		private string GetFileName(IProjectFile projectFile)
		{
			return projectFile.Filename;
		}

		private string GetLastModified(IProjectFile projectFile)
		{
			// The pattern gives day, abbreviated month name, year and 24-hour time, formatted with
			// the current culture.
			return projectFile.LastChanged.ToString("dd MMM yyy HH:mm");
		}

		private string GetFileSize(IProjectFile projectFile)
		{
			return projectFile.Size.ToString();
		}

		private string GetFileLocation(IProjectFile projectFile)
		{
			// Removes the project's data folder from the path, leaving the part below it: folder
			// C:\P and path C:\P\en\a.docx give \en\a.docx. Replace removes every occurrence, and
			// a path outside the folder comes back unchanged.
			return projectFile.LocalFilePath.Replace(projectFile.Project.LocalDataFolder, "");
		}

		private string GetSingelFileWordCount(IProjectFile projectFile)
		{
			var wordCount = GetFileWordCount(projectFile);
			// A count of zero or less, which includes every non-translatable file, shows N_A
			// instead of 0.
			return wordCount <= 0 ? StringResources.N_A : wordCount.ToString();
		}

		private int GetFileWordCount(IProjectFile projectFile)
		{
			var file = projectFile as ITranslatableFile;
			// Gives 0 for non-translatable files and for files without analysis statistics. Both
			// the single-file and the multi-file word count rely on this.
			return file?.AnalysisStatistics?.Total.Words ?? 0;
		}

		private string GetFileUsage(IProjectFile projectFile)
		{
			return projectFile.FileRole.ToString();
		}

		private string GetFileTypeIdentifier(IProjectFile projectFile)
		{
			// A file with no filter definition shows Unknown.
			return projectFile.FilterDefinition?.FileTypeInformation.FileTypeDefinitionId.ToString() ?? StringResources.Unknown;
		}

		private string GetProgressPercentageBySegments(IProjectFile projectFile)
		{
			var file = projectFile as ITranslatableFile;
			// Gives "0" when the file is not translatable or has no confirmation statistics.
			var progressPercentage = file?.ConfirmationStatistics == null ? 0 : file.ConfirmationStatistics.PercentCompleteBySegments;
			return progressPercentage.ToString();
		}

		private string GetProgressPercentageByWords(IProjectFile projectFile)
		{
			var file = projectFile as ITranslatableFile;
			var progressPercentage = file?.ConfirmationStatistics == null ? 0 : file.ConfirmationStatistics.PercentCompleteByWords;
			return progressPercentage.ToString();
		}

		private string GetReferenceProject(IProject project)
		{
			return project.ReferenceProject != null ? project.ReferenceProject.Name : StringResources.None;
		}

		private string GetProjectTemplate(IProject project)
		{
			return project.ProjectTemplate != null ? project.ProjectTemplate.Name : StringResources.None;
		}

		private string GetProjectDescription(IProject project)
		{
			return !string.IsNullOrEmpty(project.Description) ? project.Description : StringResources.None;
		}

		private string FilesCountInformation(IProject project)
		{
			// Groups the source-language files by role and writes each role with its count, joined
			// by commas. Roles A with two files and B with one give "A 2, B 1". A project with no
			// source files gives an empty string.
			return string.Join(", ", project.GetProjectFiles(project.SourceLanguage).GroupBy(file => file.FileRole)
				.Select(group => $"{group.First().FileRole} {group.Count()}"));
		}

		private string GetProjectWordCount(IProject project)
		{
			// Cloud projects always show "0". Other projects sum the total analysed words over
			// every language direction.
			return project.ProjectType != ProjectType.Cloud ? project.LanguageDirections.Sum(ld => project.GetAnalysisStatistics(ld).Total.Words).ToString() : "0";
		}

		private string GetProjectLocationName(IProject project)
		{
			return project.LocalDataFolder;
		}

		private string GetDueByName(IProject project)
		{
			var dueDate = project.DueDate.ToString("dd MMM yyy HH:mm");
			// DateTime.MaxValue means no due date and shows None. The trailing ?? turns a null
			// None resource into an empty string.
			return ((project.DueDate != DateTime.MaxValue) ? dueDate : StringResources.None) ?? string.Empty;
		}

		private string GetCustomerName(IProject project)
		{
			if (project.Customer == null) return StringResources.None;
			// The email is appended in parentheses only when it is not empty.
			return string.IsNullOrEmpty(project.Customer.Email) ? project.Customer.Name : $"{project.Customer.Name} (email: {project.Customer.Email})";
		}

		private string GetProjectStatus(IProject project)
		{
			return ProjectUtil.FormatProjectStatus(project);
		}

		private string GetCreatedAtName(IProject project)
		{
			return project.CreatedAt.ToString("dd MMM yyy HH:mm");
		}

		private string GetProjectName(IProject project)
		{
			return project.Name;
		}

		private string GetProgressPercentage(IProject project)
		{
			// The result is the mean of per-file segment progress over every file in every target
			// language. Two files and two targets with 100, 50, 0 and 50 percent sum to 200 and
			// divide by 4, giving 50.
			double totalProgress = 0;

			foreach (var targetLanguage in project.TargetLanguages)
			{
				// Files without ConfirmationStatistics count as 0 percent, like the single-file
				// progress getters.
				totalProgress += project.GetTranslatableFiles(targetLanguage).Sum(f => f.ConfirmationStatistics?.PercentCompleteBySegments ?? 0);
			}

			// The denominator uses the source-language file count for each target language, so it
			// assumes every target holds the same translatable files as the source.
			var totalFilesCount = project.GetTranslatableFiles(project.SourceLanguage).Count();
			var targetLanguagesCount = project.TargetLanguages.Count();

			// A project with no translatable source files reports 100 percent.
			var progressPercentage = (decimal)(totalFilesCount == 0 ? 100 : totalProgress / (totalFilesCount * targetLanguagesCount));

			// Midpoints round away from zero, so 62.5 shows as 63 and 62.4 shows as 62.
			return ((double)Math.Round(progressPercentage, 0, MidpointRounding.AwayFromZero)).ToString();
		}

		private string GetFilesCount(IEnumerable<IProjectFile> projectFiles)
		{
			// A null collection shows N_A, while an empty collection shows "0".
			return projectFiles == null ? StringResources.N_A : projectFiles.Count().ToString();
		}

		private string GetFilesSize(IEnumerable<IProjectFile> projectFiles)
		{
			// Sums the raw Size values of the files, with no unit conversion.
			return projectFiles == null ? StringResources.N_A : projectFiles.Sum(f => f.Size).ToString();
		}

		private string GetFilesWords(IEnumerable<IProjectFile> projectFiles)
		{
			var totalWordsCount = 0;

			// A null collection shows N_A, while an empty collection falls through and shows "0".
			if (projectFiles == null)
			{
				return StringResources.N_A;
			}

			foreach (var projectFile in projectFiles)
			{
				// Reuses the single-file word count, so non-translatable files add nothing. Unlike
				// the single-file row, the total is never replaced by N_A.
				totalWordsCount += GetFileWordCount(projectFile);
			}

			return totalWordsCount.ToString();
		}
	}
}
