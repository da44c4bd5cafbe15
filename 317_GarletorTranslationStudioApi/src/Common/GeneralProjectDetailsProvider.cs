/*
 * Supplies the rows of a details panel for one project file, for a set of files and for a project.
 * Each Create method returns a list where every entry pairs a localized label and a display kind
 * (text or progress) with a private getter that turns the item into a string. The three lists are
 * built on first request and kept in protected fields, so every later call returns that same list.
 * The file-level word and progress getters treat a file that is not translatable, or has no
 * confirmation statistics, as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    public class GeneralProjectDetailsProvider : IProjectDetailsProvider
    {
        /// <summary>
        /// Each cache stays null until its Create method first runs; a subclass can assign one
        /// beforehand, and the Create method then returns that list unchanged.
        /// </summary>
        protected List<ExpanderItemModel<IProjectFile>> _fileDetails;
        protected List<ExpanderItemModel<IEnumerable<IProjectFile>>> _multipleFileDetails;
        protected List<ExpanderItemModel<IProject>> _projectDetails;


        /// <summary>
        /// Creates the File Details
        /// </summary>
        public virtual List<ExpanderItemModel<IProjectFile>> CreateFileDetails()
        {
            // The list is built once, so changes a caller makes to the returned list persist into
            // later calls; entry order here is the list order.
            if (_fileDetails == null)
            {
                _fileDetails = new List<ExpanderItemModel<IProjectFile>>{
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_Name, GetFileName, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_ProgressBySegments, GetProgressPercentageBySegments, ExpanderItemModelType.Progress),
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_ProgressByWords, GetProgressPercentageByWords, ExpanderItemModelType.Progress),
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_LastModified, GetLastModified, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_Size, GetFileSize, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_Location, GetFileLocation, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_WordCount, GetSingelFileWordCount, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_Usage, GetFileUsage, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProjectFile>(StringResources.FileDetail_FileTypeIdentifier, GetFileTypeIdentifier, ExpanderItemModelType.Text),
            };
            }

            return _fileDetails;
        }

        /// <summary>
        /// Creates the Multiple File(s) details
        /// </summary>
        public virtual List<ExpanderItemModel<IEnumerable<IProjectFile>>> CreateMultipleFileDetails()
        {
            // Built once, like the file details list; each getter accepts a null collection and
            // returns N/A.
            if (_multipleFileDetails == null)
            {
                _multipleFileDetails = new List<ExpanderItemModel<IEnumerable<IProjectFile>>> {
                new ExpanderItemModel<IEnumerable<IProjectFile>>(StringResources.FileDetail_Files, GetFilesCount, ExpanderItemModelType.Text),
                new ExpanderItemModel<IEnumerable<IProjectFile>>(StringResources.FileDetail_Size, GetFilesSize, ExpanderItemModelType.Text),
                new ExpanderItemModel<IEnumerable<IProjectFile>>(StringResources.FileDetail_Words, GetFilesWords, ExpanderItemModelType.Text)
            };
            }

            return _multipleFileDetails;
        }

        /// <summary>
        /// Creates the Project details
        /// </summary>
        public virtual List<ExpanderItemModel<IProject>> CreateProjectDetails()
        {
            // Built once and cached in the same way as the other two lists.
            if (_projectDetails == null)
            {
                _projectDetails = new List<ExpanderItemModel<IProject>>{
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_Name, GetProjectName, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_Description, GetProjectDescription, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_Progress, GetProgressPercentage, ExpanderItemModelType.Progress),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_CreatedOn, GetCreatedAtName, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_Customer,GetCustomerName, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_DueBy, GetDueByName, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_Location, GetProjectLocationName, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_WordCount, GetProjectWordCount, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_Files, FilesCountInformation, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_ProjectTemplate, GetProjectTemplate, ExpanderItemModelType.Text),
                new ExpanderItemModel<IProject>(StringResources.ProjectDetail_ReferenceProject, GetReferenceProject, ExpanderItemModelType.Text)
            };
            }

            return _projectDetails;
        }

        #region File Details

        private string GetFileName(IProjectFile projectFile)
        {
            return projectFile.Filename;
        }

        private string GetLastModified(IProjectFile projectFile)
        {
            // "yyy" prints the year with at least three digits, so four-digit years appear in
            // full, and MMM uses the current culture's abbreviated month name.
            return projectFile.LastChanged.ToString("dd MMM yyy HH:mm");
        }


        private string GetFileSize(IProjectFile projectFile)
        {
            return projectFile.Size.ToString();
        }

        private string GetFileLocation(IProjectFile projectFile)
        {
            // This turns the path into one relative to the project data folder. Replace is ordinal
            // and case-sensitive and removes every occurrence, not only a leading one, so a path
            // whose folder differs in letter case keeps it.
            return projectFile.LocalFilePath.Replace(projectFile.Project.LocalDataFolder, "");
        }

        private string GetSingelFileWordCount(IProjectFile projectFile)
        {
            var wordCount = GetFileWordCount(projectFile);
            // Zero covers non-translatable files, missing statistics and a genuine zero total
            // alike, so all three show N/A rather than "0".
            if (wordCount <= 0)
            {
                return StringResources.N_A;
            }
            return wordCount.ToString();
        }

        private int GetFileWordCount(IProjectFile projectFile)
        {
            // Only translatable files carry confirmation statistics; the fallback of 0 lets
            // GetFilesWords sum mixed file sets without special cases.
            var translatableFile = projectFile as ITranslatableFile;
            if (translatableFile == null || translatableFile.ConfirmationStatistics == null)
            {
                return 0;
            }

            return translatableFile.ConfirmationStatistics.Total.Words;
        }

        private string GetFileUsage(IProjectFile projectFile)
        {
            return projectFile.FileRole.ToString();
        }

        private string GetFileTypeIdentifier(IProjectFile projectFile)
        {
            // When there is no filter definition the null-conditional chain yields null and the
            // row shows Unknown.
            return projectFile.FilterDefinition?.FileTypeInformation.FileTypeDefinitionId.ToString() ?? StringResources.Unknown;
        }

        private string GetProgressPercentageBySegments(IProjectFile projectFile)
        {
            // Stays 0 for non-translatable or statistics-less files, so the progress row shows "0"
            // instead of failing.
            var progress = 0;
             var translatableFile = projectFile as ITranslatableFile;
            if (translatableFile != null && translatableFile.ConfirmationStatistics != null)
            {
                progress = translatableFile.ConfirmationStatistics.PercentCompleteBySegments;
            }

            return progress.ToString();
        }

        private string GetProgressPercentageByWords(IProjectFile projectFile)
        {
            var progress = 0;
            var translatableFile = projectFile as ITranslatableFile;
            if (translatableFile != null && translatableFile.ConfirmationStatistics != null)
            {
                progress = translatableFile.ConfirmationStatistics.PercentCompleteByWords;
            }

            return progress.ToString();
        }


        #endregion

        #region Project details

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
            // Both null and empty descriptions show None.
            return !string.IsNullOrEmpty(project.Description) ? project.Description : StringResources.None;
        }


        private string FilesCountInformation(IProject project)
        {
            // Groups the source-language files by role in order of first appearance, so roles A
            // with three files and B with one give "A 3, B 1"; no files give an empty string.
            return String.Join(", ", project.GetProjectFiles(project.SourceLanguage)
                  .GroupBy(file => file.FileRole)
                  .Select(group => (group.First().FileRole).ToString() + " " + (group.Count().ToString())));
        }

        private string GetProjectWordCount(IProject project)
        {
            // Multilingual projects report "0" without reading analysis statistics.
            if (project.ProjectType == ProjectType.Multilingual)
            {
                return "0";
            }
            // Sums analysis word totals over every language direction, so 1000 words in each of
            // two directions yields "2000".
            return project.LanguageDirections.Sum(ld => project.GetAnalysisStatistics(ld).Total.Words).ToString();
        }

        private string GetProjectLocationName(IProject project)
        {
            return project.LocalDataFolder;
        }

        private string GetDueByName(IProject project)
        {
            // DateTime.MaxValue marks "no due date" and shows None; the trailing ?? only matters
            // if that resource is null.
            var dt = project.DueDate.ToString("dd MMM yyy HH:mm");
            return project.DueDate != DateTime.MaxValue ? dt : StringResources.None ?? "";
        }

        private string GetCustomerName(IProject project)
        {
            if (project.Customer != null)
            {
                // The email is appended only when present, so name "X" with email "y" gives "X
                // (email: y)", otherwise just "X".
                return !string.IsNullOrEmpty(project.Customer.Email) ? string.Format("{0} (email: {1})", project.Customer.Name, project.Customer.Email) : project.Customer.Name;
            }
            return StringResources.None;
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
            double progress = 0;
            // Adds up per-file segment completion percentages across every target language, with
            // missing statistics counting as zero.
            foreach (var tl in project.TargetLanguages)
            {
                // Files without confirmation statistics count as zero progress, like the
                // file-level getters.
                progress += project.GetTranslatableFiles(tl).Sum(f => f.ConfirmationStatistics == null ? 0 : f.ConfirmationStatistics.PercentCompleteBySegments);
            }

            // The divisor is source translatable files times target languages, so the result is
            // the mean per-file percentage when each target has as many files as the source.
            var total = project.GetTranslatableFiles(project.SourceLanguage).Count();
            var languageCount = project.TargetLanguages.Count();

            // With no source files the project counts as 100. Example: 2 files and 2 targets with
            // percentages 100, 50, 0, 50 sum to 200, and 200 / 4 gives 50.
            var progressPercentage = (decimal)(total == 0 ? 100 : progress / (total * languageCount));
            // Rounds half away from zero, so 62.5 becomes "63" rather than the banker's-rounding
            // result 62.
            return ((double)Math.Round(progressPercentage, 0, MidpointRounding.AwayFromZero)).ToString();
        }

        #endregion

        #region Multiple File(s) Details

        private string GetFilesCount(IEnumerable<IProjectFile> projectFiles)
        {
            // A null collection shows N/A, while an empty one shows "0".
            return projectFiles == null ? StringResources.N_A : projectFiles.Count().ToString();
        }

        private string GetFilesSize(IEnumerable<IProjectFile> projectFiles)
        {
            // A null collection shows N/A and an empty one sums to "0".
            return projectFiles == null ? StringResources.N_A : projectFiles.Sum(f => f.Size).ToString();
        }

        private string GetFilesWords(IEnumerable<IProjectFile> projectFiles)
        {
            var count = 0;

            // Unlike the single-file row, a zero total here shows "0"; only a null collection
            // gives N/A.
            if (projectFiles == null)
            {
                return StringResources.N_A;
            }

            foreach (var file in projectFiles)
            {
                // Non-translatable files and files without statistics add 0 through
                // GetFileWordCount.
                count += GetFileWordCount(file);
            }
            return count.ToString();
        }

        #endregion
    }
}
