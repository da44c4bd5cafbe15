using System;
using System.IO;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.Common
{
    /// <summary>
    /// The studio's default folders under the user's documents, the folders last used for projects and
    /// termbases, and the open and browse dialogs that start where the user last left each of them.
    /// Every remembered folder is a setting of the user settings group named after this class (the group
    /// FileOpener and FileDialogOpener keep their folders in too).
    /// </summary>
    public static class CommonPaths
    {
        private const string StudioMyDocumentsFolderName = "Studio 2026 Release";

        private const string RecentProjectsLocationSetting = "RecentProjectsLocation";
        private const string RecentProjectTemplatesFolderSetting = "RecentProjectTemplatesFolder";
        private const string RecentCloudProjectsLocationSetting = "RecentCloudProjectsLocation";
        private const string RecentGroupShareProjectsLocationSetting = "RecentGroupShareProjectsLocation";
        private const string RecentFileTermbaseLocationSetting = "RecentFileTermbaseLocation";
        private const string RecentAddFilesFolderSetting = "RecentAddFilesFolder";
        private const string RecentAddProjectFolderSetting = "RecentAddProjectFolder";
        private const string RecentTranslationMemoryFolderSetting = "RecentTranslationMemoryFolder";
        private const string RecentBilingualReferenceFilesFolderSetting = "RecentBilingualReferenceFilesFolder";
        private const string RecentBilingualReviewFilesFolderSetting = "RecentBilingualReviewFilesFolder";
        private const string RecentBilingualFileMapFolderSetting = "RecentBilingualFileMapFolder";
        private const string RecentAlignmentOutputFolderSetting = "RecentAlignmentOutputFolder";

        private static string MyDocumentsDirectory => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        private static string MyStudioDocumentsDirectory => Path.Combine(MyDocumentsDirectory, StudioMyDocumentsFolderName);

        /// <summary>
        /// Looked up again on every access, so each call goes through the current GlobalServices user settings.
        /// </summary>
        private static ISettingsGroup Settings =>
            GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(typeof(CommonPaths).FullName);

        public static string DefaultProjectsLocation => Path.Combine(MyStudioDocumentsDirectory, "Projects");

        public static string DefaultProjectTemplatesLocation => Path.Combine(MyStudioDocumentsDirectory, "Project Templates");

        public static string DefaultTermbasesLocation => Path.Combine(MyStudioDocumentsDirectory, "Termbases");

        public static string DefaultTranslationMemoriesLocation => Path.Combine(MyStudioDocumentsDirectory, "Translation Memories");

        /// <summary>
        /// The folder new local projects go to; the default projects folder until the user picks another.
        /// </summary>
        public static string RecentProjectsLocation
        {
            get => Settings.GetSetting(RecentProjectsLocationSetting, DefaultProjectsLocation).Value;
            set => Settings.GetSetting(RecentProjectsLocationSetting, DefaultProjectsLocation).Value = value;
        }

        /// <summary>
        /// The folder cloud projects are kept in locally; the default projects folder until the user picks another.
        /// </summary>
        public static string RecentCloudProjectsLocation
        {
            get => Settings.GetSetting(RecentCloudProjectsLocationSetting, DefaultProjectsLocation).Value;
            set => Settings.GetSetting(RecentCloudProjectsLocationSetting, DefaultProjectsLocation).Value = value;
        }

        /// <summary>
        /// The folder server projects are kept in locally; the default projects folder until the user picks another.
        /// </summary>
        public static string RecentGroupShareProjectsLocation
        {
            get => Settings.GetSetting(RecentGroupShareProjectsLocationSetting, DefaultProjectsLocation).Value;
            set => Settings.GetSetting(RecentGroupShareProjectsLocationSetting, DefaultProjectsLocation).Value = value;
        }

        /// <summary>
        /// The folder of the file-based termbase last used; empty until one has been.
        /// </summary>
        public static string RecentFileTermbaseLocation
        {
            get => Settings.GetSetting(RecentFileTermbaseLocationSetting, string.Empty).Value;
            set => Settings.GetSetting(RecentFileTermbaseLocationSetting, string.Empty).Value = value;
        }

        /// <summary>
        /// Asks for files to add to a project; null when the user cancels.
        /// </summary>
        public static string[] BrowseAddFiles(IWin32Window owner, string title, bool multiSelect)
        {
            return OpenFiles(owner, title, FileTypes.AllFilesFilter, RecentAddFilesFolderSetting, MyDocumentsDirectory, multiSelect);
        }

        /// <summary>
        /// Asks for a folder whose files are added to a project; null when the user cancels.
        /// </summary>
        public static string BrowseAddProjectFolder()
        {
            return BrowseFolder(StringResources.CommonPaths_AddFolder, RecentAddProjectFolderSetting, MyDocumentsDirectory);
        }

        /// <summary>
        /// Asks for a file-based translation memory; null when the user cancels.
        /// </summary>
        /// <summary>The extension of a file-based memory's file.</summary>
        public const string TranslationMemoryFileExtension = ".sdltm";

        /// <summary>
        /// Asks for a file-based memory's file; null when the user cancels.
        /// </summary>
        public static string OpenTranslationMemory(IWin32Window owner)
        {
            return OpenTranslationMemory(owner, StringResources.CommonPaths_TranslationMemoryFileFilter);
        }

        /// <summary>
        /// Asks for a file-based memory's file from a WPF window, which gives no Windows Forms owner; null when the
        /// user cancels.
        /// </summary>
        public static string OpenWpfTranslationMemory()
        {
            return OpenTranslationMemory(null);
        }

        public static string OpenTranslationMemory(IWin32Window owner, string fileFilter)
        {
            var files = OpenFiles(owner, StringResources.CommonPaths_OpenTranslationMemory_Title, fileFilter,
                RecentTranslationMemoryFolderSetting, DefaultTranslationMemoriesLocation, false);
            return files?[0];
        }

        /// <summary>The extension of a file-based language resource group's (template's) file.</summary>
        public const string LanguageResourceGroupFileExtension = ".sdltmc";

        /// <summary>The file dialogs' filter for file-based language resource groups' files.</summary>
        public static string LanguageResourceGroupFileFilter => StringResources.FileBasedLanguageResourceGroup_FileFilter;

        /// <summary>
        /// The hit list settings files: the program's and MultiTerm's (and, for opening, any file).
        /// </summary>
        public static string HitListSettingsFileFilter => StringResources.CommonPaths_HitListSettingsFileFilter;

        public static string HitListSettingsFileFilterAndAny => StringResources.CommonPaths_HitListSettingsFileFilterAndAny;

        /// <summary>Where a new language resource group is saved first: the memories' folder, where groups are opened from.</summary>
        public static string DefaultLanguageResourceGroupLocation => DefaultTranslationMemoriesLocation;

        /// <summary>
        /// Asks for one or more file-based language resource groups' files, from the memories' folder last used; null
        /// when the user cancels.
        /// </summary>
        public static string[] OpenLanguageResourceGroups(IWin32Window owner)
        {
            return OpenFiles(owner, StringResources.OpenLanguageResourceGroupAction_OpenFileDialogTitle,
                StringResources.FileBasedLanguageResourceGroup_FileFilter, RecentTranslationMemoryFolderSetting,
                DefaultTranslationMemoriesLocation, true);
        }

        /// <summary>
        /// Asks for one file-based language resource group's file, from the memories' folder last used; null when the
        /// user cancels.
        /// </summary>
        public static string OpenLanguageResourceGroup(IWin32Window owner)
        {
            return OpenFiles(owner, StringResources.OpenLanguageResourceGroupAction_OpenFileDialogTitle,
                StringResources.FileBasedLanguageResourceGroup_FileFilter, RecentTranslationMemoryFolderSetting,
                DefaultTranslationMemoriesLocation, false)?[0];
        }

        /// <summary>
        /// Asks for bilingual files to serve as reference files; null when the user cancels.
        /// </summary>
        public static string[] OpenBilingualReferenceFiles(IWin32Window owner, string title, bool allowMultiSelect)
        {
            return OpenFiles(owner, title, StringResources.CommonPaths_BilingualReferenceFilesFilter,
                RecentBilingualReferenceFilesFolderSetting, MyDocumentsDirectory, allowMultiSelect);
        }

        /// <summary>
        /// Asks for the map file that pairs source files with their bilingual reference files; null when the
        /// user cancels.
        /// </summary>
        public static string OpenBilingualReferenceFilesMapFile(IWin32Window owner, string title)
        {
            var files = OpenFiles(owner, title, FileTypes.BilingualFileMapFileFilter,
                RecentBilingualFileMapFolderSetting, MyDocumentsDirectory, false);
            return files?[0];
        }

        /// <summary>
        /// Asks for a folder of bilingual reference files; null when the user cancels.
        /// </summary>
        public static string BrowseBilingualReferenceFilesFolder()
        {
            return BrowseFolder(StringResources.CommonPaths_SelectFolder, RecentBilingualReferenceFilesFolderSetting, MyDocumentsDirectory);
        }

        /// <summary>
        /// Asks for a folder of reviewed bilingual files; null when the user cancels.
        /// </summary>
        public static string BrowseBilingualReviewFilesFolder()
        {
            return BrowseFolder(StringResources.CommonPaths_SelectFolder, RecentBilingualReviewFilesFolderSetting, MyDocumentsDirectory);
        }

        /// <summary>
        /// Asks for the folder the alignment wizard writes its alignment files to; null when the user cancels.
        /// </summary>
        public static string BrowseAlignmentOutputFolder()
        {
            return BrowseFolder(StringResources.CommonPaths_SelectFolder, RecentAlignmentOutputFolderSetting, MyDocumentsDirectory);
        }

        /// <summary>
        /// Asks for the folder project packages are created in, starting at <paramref name="defaultDirectory"/>;
        /// that folder again when the user cancels.
        /// </summary>
        public static string BrowseCreateProjectPackagesFolder(string defaultDirectory)
        {
            return ShowFolderSelectionDialog(defaultDirectory, StringResources.CommonPaths_SelectFolder) ?? defaultDirectory;
        }

        /// <summary>
        /// Asks for a folder, starting at <paramref name="initialLocation"/>; null when the user cancels.
        /// </summary>
        public static string ShowFolderSelectionDialog(string initialLocation, string title)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = title;
                dialog.ShowNewFolderButton = true;
                if (!string.IsNullOrEmpty(initialLocation) && Directory.Exists(initialLocation))
                {
                    dialog.SelectedPath = initialLocation;
                }
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        /// <summary>
        /// Asks for project template files to import, starting in the default project templates folder; null when the
        /// user cancels.
        /// </summary>
        public static string[] OpenProjectTemplates(IWin32Window owner)
        {
            return OpenFiles(owner, StringResources.CommonPaths_OpenProjectTemplates_Title, FileTypes.TemplateFileFilter,
                RecentProjectTemplatesFolderSetting, DefaultProjectTemplatesLocation, true);
        }

        /// <summary>
        /// Asks where to save a project template, starting in the default project templates folder; null when the user
        /// cancels.
        /// </summary>
        public static string SaveProjectTemplate(IWin32Window owner)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Title = StringResources.CommonPaths_SaveProjectTemplate_Title;
                dialog.Filter = FileTypes.TemplateFileFilter;
                dialog.DefaultExt = FileTypes.TemplateFileExtension;
                dialog.AddExtension = true;
                dialog.OverwritePrompt = true;
                dialog.InitialDirectory = DefaultProjectTemplatesLocation;
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private static string BrowseFolder(string title, string settingId, string defaultInitialFolder)
        {
            Setting<string> recentFolderSetting = Settings.GetSetting(settingId, defaultInitialFolder);
            var folder = ShowFolderSelectionDialog(recentFolderSetting.Value, title);
            if (folder != null)
            {
                recentFolderSetting.Value = folder;
            }
            return folder;
        }

        private static string[] OpenFiles(IWin32Window owner, string title, string fileFilter, string settingId,
            string defaultInitialFolder, bool multiSelect)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.CheckFileExists = true;
                dialog.Filter = fileFilter;
                dialog.Multiselect = multiSelect;
                dialog.Title = title;

                Setting<string> recentFolderSetting = Settings.GetSetting(settingId, defaultInitialFolder);
                dialog.InitialDirectory = recentFolderSetting.Value;

                if (dialog.ShowDialog(owner) != DialogResult.OK || dialog.FileNames.Length == 0)
                {
                    return null;
                }
                recentFolderSetting.Value = Path.GetDirectoryName(dialog.FileNames[0]);
                return dialog.FileNames;
            }
        }
    }
}
