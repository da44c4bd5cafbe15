/*
 * Shows open-file dialogs for picking project files and remembers the user's choices between runs.
 * The classic dialog builds its filter list from the file type definitions of the supplied
 * manager. It reads two per-user settings before opening (the last folder and the last chosen file
 * type definition id) and writes both back only when the user confirms. The encoding-aware variant
 * uses a separate dialog that also returns a codepage and persists no settings here. Cancelling
 * yields null from the classic method but an empty sequence from the encoding-aware one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.Common;
using Path = System.IO.Path;

namespace Garletor.TranslationStudio.Common
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    class FileDialogOpener : IFileDialogOpener
    {
        /// <summary>
        /// Source of the settings group that holds the remembered folder and filter; it is kept for
        /// the object's lifetime.
        /// </summary>
        readonly IUserSettingsService _userSettingsService;
        readonly string _recentOpenProjectFilesFolder_Setting = "RecentOpenProjectFilesFolder";
        readonly string _recentOpenProjectFilter_Setting = "RecentOpenProjectFilter";

        /// <summary>
        /// The argument is stored as given, with no null check here.
        /// </summary>
        public FileDialogOpener([NotNull] IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
        }

        public string[] OpenProjectFiles(IWin32Window owner, IFileTypeManager filterManager, string dialogTitle,
            bool allowMultiple)
        {
            // Both defaults start empty and stay empty if the lookups below throw, because the
            // exception is swallowed.
            string myDocDir = string.Empty;
            string envDir = string.Empty;
            try
            {
                myDocDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                envDir = Environment.CurrentDirectory;
            }
            catch (Exception)
            {
            }
            using (var dialog = new OpenFileDialog())
            {
                dialog.CheckFileExists = true;
                dialog.Filter = Files.FileUtil.BuildOpenDialogFileFilter(filterManager);
                dialog.Multiselect = allowMultiple;
                dialog.Title = dialogTitle;
                // The default is used only when the setting has never been stored; otherwise the
                // last confirmed folder wins.
                Setting<string> recentFolderSetting =
                    _userSettingsService.UserSettings.GetSettingsGroup(typeof(CommonPaths).FullName)
                        .GetSetting(_recentOpenProjectFilesFolder_Setting, myDocDir ?? envDir);
                dialog.InitialDirectory = recentFolderSetting.Value;
                Setting<string> filterDefinitionIdSetting =
                   _userSettingsService.UserSettings.GetSettingsGroup(typeof(CommonPaths).FullName)
                       .GetSetting<string>(_recentOpenProjectFilter_Setting, null);

                // A null or empty stored id leaves the dialog's default filter selected.
                if (!string.IsNullOrEmpty(filterDefinitionIdSetting.Value))
                {
                    var index = Array.FindIndex(filterManager.FileTypeDefinitions, fd =>
                        fd.FileTypeInformation.FileTypeDefinitionId.Id == filterDefinitionIdSetting.Value);
                    if (index != -1)
                    {
                        // FilterIndex is 1-based, and the code treats entry 1 as not tied to any
                        // definition, so definition i sits at entry i + 2; for example, a
                        // definition at array index 0 is selected with FilterIndex 2.
                        dialog.FilterIndex = index + 2;
                    }
                }

                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    var newFilterIndex = dialog.FilterIndex;
                    // Reverses the mapping used above: entry 3 stores the id of definition 1,
                    // while entry 1 clears the stored id so no filter is preselected next time.
                    if (newFilterIndex > 1)
                    {
                        var selectedFileType = filterManager.FileTypeDefinitions[newFilterIndex - 2];
                        filterDefinitionIdSetting.Value = selectedFileType.FileTypeInformation.FileTypeDefinitionId.Id;
                    }
                    else
                    {
                        filterDefinitionIdSetting.Value = null;
                    }
                    if (dialog.FileNames.Length != 0)
                    {
                        // Only the first selected file decides the remembered folder, even when
                        // several files were picked.
                        recentFolderSetting.Value = System.IO.Path.GetDirectoryName(dialog.FileNames[0]);
                    }
                    return dialog.FileNames;
                }
            }

            // Reached on cancel or any result other than OK.
            return null;
        }

        /// <summary>
        /// Opens the project file with encoding support
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="filterManager">The filter manager.</param>
        /// <param name="dialogTitle">The dialog title.</param>
        /// <param name="allowMultiple">if set to <c>true</c> [allow multiple].</param>
        /// <param name="codepage">The codepage.</param>
        public System.Collections.Generic.IEnumerable<string> OpenProjectFilesWithEncodingModern(IWin32Window owner, IFileTypeManager filterManager, string dialogTitle, bool allowMultiple, out Codepage codepage)
        {
            var dlg = new CommonOpenFileDialogWithEncoding
            {
                CookieIdentifier = new Guid("25C969BA-F53D-4E5F-87C9-AAF66D197185"),
                Title = dialogTitle,
                Multiselect = allowMultiple
            };
            // Uses a different filter builder from the classic dialog, producing filters in the
            // form AddFilters accepts.
            dlg.AddFilters(Files.FileUtil.BuildOpenDialogFilter(filterManager));

            // Show the dialog:
            if (dlg.ShowDialog(owner.Handle) == DialogResult.OK)
            {
                // The codepage the user picked in the dialog is passed back through the out
                // parameter.
                codepage = dlg.FilesCodepage;
                return dlg.FileNames;
            }

            // On cancel the out parameter is null and an empty sequence is returned rather than
            // null.
            codepage = null;
            return Enumerable.Empty<string>();
        }
    }
}
