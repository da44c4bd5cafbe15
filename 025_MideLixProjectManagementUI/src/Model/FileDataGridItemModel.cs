/*
 * Wraps one project file as a row of a file grid, exposing its name, role, size, language name and
 * flag, file-type icon and statistics. The file is cast once to ITranslatableFile at construction,
 * and the statistics properties return -1 or null when that cast fails or the figures are
 * unavailable, so a missing value can be told apart from zero.
 */
using System.Drawing;
using System.ComponentModel;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Model;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Model
{
    public class FileDataGridItemModel : IFileDataGridItemModel
    {
        private readonly Language _language;
        private readonly IFileDataGridItemBitmapProvider _bitmapProvider;

        public FileDataGridItemModel(IProjectFile projectFile, Language language, IFileDataGridItemBitmapProvider bitmapProvider)
        {
            ProjectFile = projectFile;
            _language = language;
            _bitmapProvider = bitmapProvider;
            // The cast yields null for files that are not translatable; WordCount, PercentComplete
            // and ConfirmationStatistics all check for that.
            TranslatableFile = projectFile as ITranslatableFile;
            // Null when the file has no filter definition, because the null-conditional operator
            // stops the chain there.
            FileTypeDefinitionId = ProjectFile.FilterDefinition?.FileTypeInformation.FileTypeDefinitionId.Id;
        }

        #region Public Properties

        public string LanguageDisplayName => _language.DisplayName;

        /// <summary>
        /// Asks the provider on every read; the bitmap is not cached here.
        /// </summary>
        public Bitmap FileTypeImage => _bitmapProvider.GetFileBitmap(ProjectFile);

        public Image LanguageFlag => _language.GetFlagImage(true, 1, 24);
        public IProjectFile ProjectFile { get; private set; }
        public ITranslatableFile TranslatableFile { get; private set; }
        public string Name => ProjectFile.Filename;
        public FileRole Role => ProjectFile.FileRole;
        public int WordCount
        {
            get
            {
                // Only up-to-date or out-of-date counts are reported, so stale figures are still
                // shown; any other status gives -1.
                if (TranslatableFile != null &&
                    (TranslatableFile.AnalysisStatistics.WordCountStatus == ValueStatus.UpToDate ||
                     TranslatableFile.AnalysisStatistics.WordCountStatus == ValueStatus.OutOfDate))
                {
                    // When the source language uses character counts, characters replace words: a
                    // file with 120 words and 480 characters yields 480.
                    return ProjectFile.Project.SourceLanguage.UsesCharacterCounts
                         ? TranslatableFile.AnalysisStatistics.Total.Characters
                         : TranslatableFile.AnalysisStatistics.Total.Words;
                }

                return -1;
            }
        }
        public long Size => ProjectFile.Size;
        public string FileTypeDefinitionId { get; private set; }
        public IConfirmationStatistics ConfirmationStatistics => TranslatableFile?.ConfirmationStatistics;

        public int PercentComplete
        {
            get
            {
                // Source files, untranslatable files and files whose confirmation status is
                // NotApplicable all give -1.
                if (TranslatableFile == null || TranslatableFile.IsSource ||
                    TranslatableFile.ConfirmationStatistics.Status == ValueStatus.NotApplicable)
                {
                    return -1;
                }
                return TranslatableFile.ConfirmationStatistics.PercentComplete;
            }
        }

        #endregion

    }
}
