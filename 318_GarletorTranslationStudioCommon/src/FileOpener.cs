/*
 * Shows open-file dialogs for project files and packages, remembering the last folder per dialog
 * kind in the same user settings group that FileDialogOpener uses. Both public entry points go
 * through OpenFileCore, which requests a single-selection dialog and accepts exactly one file.
 * OpenFilesCore does the dialog work: it reads the remembered folder as the initial directory and,
 * on confirmation, stores either the chosen file's folder or that folder's parent. Cancelling
 * yields null, which OpenProject turns into a response marked as cancelled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Garletor.Core.Settings;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common
{
    public class FileOpener : IFileOpener
    {
        /// <summary>
        /// Folder name under My Documents where the default projects location is built.
        /// </summary>
        private const string StudioMyDocumentsFolderName = "Studio 2026 Release";
        private const string RecentProjectFolderSetting = "RecentProjectFolder";
        private const string RecentOpenPackageFolder_Setting = "RecentOpenPackageFolder";

        private string MyStudioDocumentsDirectory
        {
            get { return Path.Combine(MyDocumentsDirectory, StudioMyDocumentsFolderName); }
        }

        private string MyDocumentsDirectory
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
        }

        private string DefaultDirectory
        {
            get
            {
                // Falls back to the process's current directory only if the documents path is
                // null.
                return MyDocumentsDirectory ?? Environment.CurrentDirectory;
            }
        }

        private ISettingsGroup Settings
        {
            // Fetched anew on each access, so it always reflects the current global user settings
            // service.
            get { return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(typeof(CommonPaths).FullName); }
        }

        #region IFileOpener methods

        public string DefaultProjectsLocation
        {
            // For example, it combines the documents path with the folder name above and
            // "Projects".
            get { return Path.Combine(MyStudioDocumentsDirectory, "Projects"); }
        }

        public FileOpenerResponse OpenProject(IWin32Window owner)
        {
            // Storing the parent folder means a project chosen at C:\Work\Alpha\alpha.file makes
            // the next dialog open in C:\Work, one level above the project's own folder.
            string filePath = OpenFileCore(owner, StringResources.CommonPaths_OpenProject_Title, FileTypes.ProjectFileFilter, RecentProjectFolderSetting, DefaultProjectsLocation, true);
            return new FileOpenerResponse
            {
                ActionWasCanceled = filePath == null,
                FilePath = filePath
            };
        }

        private string OpenFileCore(IWin32Window owner, string dialogTitle, string fileFilter, string settingId,
            string defaultInitialFolder, bool storeParentFolder)
        {
            var files = OpenFilesCore(owner, dialogTitle, fileFilter, settingId, defaultInitialFolder, storeParentFolder, false);
            // Multiselect is off, so this guard mainly turns a cancel (null) into null; any other
            // count is also rejected.
            if (files == null || files.Length != 1)
            {
                return null;
            }
            return files[0];
        }

        private string[] OpenFilesCore(IWin32Window owner, string dialogTitle, string fileFilter, string settingId,
            string defaultInitialFolder, bool storeParentFolder, bool multiSelect)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.CheckFileExists = true;
                dialog.Filter = fileFilter;
                dialog.Multiselect = multiSelect;
                dialog.Title = dialogTitle;

                // The supplied default applies only until a folder has been stored under this
                // setting id.
                Setting<string> recentFolderSetting = Settings.GetSetting(settingId, defaultInitialFolder);

                dialog.InitialDirectory = recentFolderSetting.Value;

                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    if (dialog.FileNames.Length != 0)
                    {
                        var firstFilePath = dialog.FileNames[0];
                        if (storeParentFolder)
                        {
                            // GetDirectoryName gives null for a root path, hence the empty-string
                            // fallback; GetParent returns null at a drive root, which clears the
                            // stored folder.
                            var parentFolder =
                                Directory.GetParent(Path.GetDirectoryName(firstFilePath) ?? string.Empty);
                            recentFolderSetting.Value = parentFolder != null ? parentFolder.FullName : null;
                        }
                        else
                        {
                            // Packages remember the folder that holds the chosen file itself.
                            recentFolderSetting.Value = Path.GetDirectoryName(firstFilePath);
                        }
                        return dialog.FileNames;
                    }
                }
            }

            // Reached on cancel or when the dialog returns no file names.
            return null;
        }

        public string OpenPackage(IWin32Window owner, IList<string> packageFileFilters)
        {
            // create filter
            string filter = "";
            // Entries are joined with "|", so ["A|*.a", "B|*.b"] becomes "A|*.a|B|*.b"; a null or
            // empty list leaves the filter empty.
            if (packageFileFilters != null)
            {
                foreach (var packageFileFilter in packageFileFilters)
                {
                    if (filter != "") filter += "|";
                    filter += packageFileFilter;
                }
            }
            return OpenFileCore(owner,
                StringResources.CommonPaths_OpenPackage_Title,
                filter,
                RecentOpenPackageFolder_Setting,
                DefaultDirectory,
                false);
        }
        #endregion
    }
}
