using System.Drawing;
using System.IO;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the export for review task: where the review documents go (a language folder for each target
    /// language under it; the project's external review folder when none is given), the prefix of their names, whether
    /// an existing document is overwritten, the layout of their table, and the colours that mark the match of each
    /// segment.
    /// </summary>
    public class ExportForReviewTaskSettings : SettingsGroup
    {
        /// <summary>
        /// The extension of the review documents (Word documents).
        /// </summary>
        public const string ExternalReviewFileTypeExtension = ".docx";

        private const string ExternalReviewFolderName = "External Review";

        private const string LocationSetting = "Location";
        private const string FileNamePrefixSetting = "FileNamePrefix";
        private const string OverwriteExistingSetting = "OverwriteExisting";
        private const string TableLayoutTypeSetting = "TableLayoutType";
        private const string PerfectMatchColorSetting = "PerfectMatchColor";
        private const string ContextMatchColorSetting = "ContextMatchColor";
        private const string ExactMatchColorSetting = "ExactMatchColor";
        private const string FuzzyMatchColorSetting = "FuzzyMatchColor";
        private const string NoMatchColorSetting = "NoMatchColor";

        public Setting<string> Location => GetSetting<string>(LocationSetting);

        public Setting<string> FileNamePrefix => GetSetting<string>(FileNamePrefixSetting);

        public Setting<bool> OverwriteExisting => GetSetting<bool>(OverwriteExistingSetting);

        public Setting<LayoutType.TableType> TableLayoutType => GetSetting<LayoutType.TableType>(TableLayoutTypeSetting);

        public Setting<Color> PerfectMatchColor => GetSetting<Color>(PerfectMatchColorSetting);

        public Setting<Color> ContextMatchColor => GetSetting<Color>(ContextMatchColorSetting);

        public Setting<Color> ExactMatchColor => GetSetting<Color>(ExactMatchColorSetting);

        public Setting<Color> FuzzyMatchColor => GetSetting<Color>(FuzzyMatchColorSetting);

        public Setting<Color> NoMatchColor => GetSetting<Color>(NoMatchColorSetting);

        /// <summary>
        /// The external review folder of the project of the file.
        /// </summary>
        public static string GetDefaultExternalReviewFolder(IExecutingTaskFile executingTaskFile)
        {
            return GetDefaultExternalReviewFolder(executingTaskFile.ProjectFile.Project);
        }

        /// <summary>
        /// The external review folder of the project: in the project's folder.
        /// </summary>
        public static string GetDefaultExternalReviewFolder(IProject project)
        {
            return Path.Combine(project.LocalDataFolder, ExternalReviewFolderName);
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case LocationSetting:
                case FileNamePrefixSetting:
                    return string.Empty;
                case OverwriteExistingSetting:
                    return false;
                case TableLayoutTypeSetting:
                    return LayoutType.TableType.SideBySide;
                case PerfectMatchColorSetting:
                    return Color.FromArgb(0xD2, 0xE6, 0xC8);
                case ContextMatchColorSetting:
                    return Color.FromArgb(0xDC, 0xEB, 0xD2);
                case ExactMatchColorSetting:
                    return Color.FromArgb(0xE6, 0xF0, 0xDC);
                case FuzzyMatchColorSetting:
                    return Color.FromArgb(0xFF, 0xF0, 0xC8);
                case NoMatchColorSetting:
                    return Color.White;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
