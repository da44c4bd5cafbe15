/*
 * Restricts what users can do with the translation memories control in starter and package
 * projects, through strategy classes that each receive the control and keep it in the inherited
 * _tmControl field. The control calls the overridden hooks to set toolbar button states and
 * tooltips, to decide whether file-based TMs may be added, to validate and repair the project
 * cascade, and to refresh the TM size labels. Every strategy reads and writes the same control
 * state: its grid, its data sources, its project configuration and its toolbar buttons. When a
 * check fails, a message is shown through GlobalServices.MessageService before the method returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi.Util;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using Garletor.TranslationStudio.Administration.Plugin.Dialogs;
using Garletor.TranslationStudio.Common.ProjectSettingsPage.Util;
using Garletor.TranslationStudio.Licensing;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{
    /// <summary>
    /// Keeps the default button logic and only locks the Create drop-down.
    /// </summary>
    public class ExpressPackageProjectUiStrategy : DefaultUiStrategy
    {
        public ExpressPackageProjectUiStrategy(TranslationMemoriesControl tmControl)
            : base(tmControl)
        {

        }

        public override void UpdateButtons()
        {
            // The base call must come first so that the two lines after it win; if the order were
            // swapped, the base logic could re-enable the button.
            base.UpdateButtons();
            _tmControl.CreateDropDownButton.Enabled = false;
            _tmControl.CreateDropDownButton.ToolTipText = StringResources.TranslationMemoriesControl_FeatureNotAvailableForStarterPackageProjects;
        }
    }

    /// <summary>
    /// Limits an in-place starter project to one TM, one language direction and a cascade that the
    /// starter licensing rules accept.
    /// </summary>
    public class StarterInPlaceProjectUiStrategy : AbstractStarterProjectUiStrategy
    {
        public StarterInPlaceProjectUiStrategy(TranslationMemoriesControl tmControl)
            : base(tmControl)
        {
        }

        /// <summary>
        /// Rejects the add when the control already holds TMs or when more than one is requested;
        /// for example, numberToAdd = 2 on an empty grid shows the message and returns false, while
        /// numberToAdd = 1 on an empty grid returns true.
        /// </summary>
        public override bool CanAddFileBasedTms(int numberToAdd)
        {
            if (HasExistingTranslationMemories() || numberToAdd > 1)
            {
                GlobalServices.MessageService.ShowInformation(_tmControl, StringResources.LicenseUtilsStarter_OnlyOneTranslationMemoryAllowed);
                return false;
            }
            return true;
        }

        public override bool CanAddFileBasedTms(List<FileBasedTranslationMemory> translationMemories)
        {
            // A null list fails without a message; a count above one fails through the int
            // overload, which shows the message.
            if (translationMemories == null || !CanAddFileBasedTms(translationMemories.Count))
            {
                return false;
            }
            // An empty list passes the count check because 0 is not greater than 1, so it is
            // rejected here without a message.
            if (translationMemories.Count < 1)
            {
                return false;
            }
            // The count is exactly one at this point, so validating the first element covers the
            // whole list.
            FileBasedTranslationMemory tm = translationMemories[0];
            return CheckIsValidInPlaceTranslationMemory(tm);
        }



        /// <summary>
        /// With no language direction configured there is nothing to check, so validation passes;
        /// otherwise the single direction's effective cascade is validated against the entries now
        /// in the grid.
        /// </summary>
        public override bool ValidateTranslationMemorySettings()
        {
            if (!IsLanguageDirection())
            {
                return true;
            }
            ILanguageDirection languageDirection;
            if (!VerifyAndGetSingleLanguageDirection(out languageDirection))
            {
                return false;
            }

            // The language direction's own cascade is used only when it exists and overrides its
            // parent; otherwise the project-level cascade applies.
            ProjectCascadeItem projectCascadeItem = languageDirection.CascadeItem != null && languageDirection.CascadeItem.OverrideParent
                ? languageDirection.CascadeItem
                : _tmControl.ProjectConfiguration.CascadeItem;
            if (projectCascadeItem != null)
            {
                // The grid entries are placed on a copy, so the configured cascade item is not
                // replaced just by validating it.
                ProjectCascadeItem clonedProjectCascadeItem = projectCascadeItem.Copy();

                IList<ProjectCascadeEntryItem> entries = _tmControl.GetEntries();

                clonedProjectCascadeItem.CascadeEntryItems = entries;
                string failedMessage;
                bool validateStarterProjectSettings = LicenseUtilsStarter.IsValidInPlaceCascade(languageDirection, clonedProjectCascadeItem, false, out failedMessage);

                // A failed check with an empty message returns false without showing any error.
                if (!validateStarterProjectSettings && !string.IsNullOrEmpty(failedMessage))
                {
                    GlobalServices.MessageService.ShowError(_tmControl, failedMessage);
                }

                return validateStarterProjectSettings;
            }
            return true;
        }

        /// <summary>
        /// In multi-language mode this needs a non-null, non-empty LanguageDirections array in the
        /// configuration; otherwise it needs the control's single LanguageDirection to be set.
        /// </summary>
        private bool IsLanguageDirection()
        {
            if (_tmControl.MultiLanguage)
            {
                ILanguageDirection[] languageDirections = _tmControl.ProjectConfiguration.LanguageDirections;
                return languageDirections != null && languageDirections.Length > 0;
            }
            return _tmControl.LanguageDirection != null;
        }

        /// <summary>
        /// Returns false with a null out value when there is no direction, and also returns false,
        /// after showing an error, when the configuration has more than one.
        /// </summary>
        private bool VerifyAndGetSingleLanguageDirection(out ILanguageDirection languageDirection)
        {
            languageDirection = null;
            if (!IsLanguageDirection())
            {
                return false;
            }

            // We only allow 1 language direction
            if (_tmControl.MultiLanguage)
            {
                ILanguageDirection[] languageDirections = _tmControl.ProjectConfiguration.LanguageDirections;
                if (languageDirections.Length > 1)
                {
                    GlobalServices.MessageService.ShowError(_tmControl, StringResources.LicenseUtilsStarter_MoreThanOneTranslationMemory);
                    return false;
                }
                // Index 0 exists because IsLanguageDirection has already confirmed that the array
                // length is above zero.
                languageDirection = languageDirections[0];
            }
            else
            {
                languageDirection = _tmControl.LanguageDirection;
            }
            return true;
        }

        /// <summary>
        /// Acts only when the configuration is an IProject with at least one language direction,
        /// and checks only the first cascade entry of the first direction's effective cascade.
        /// </summary>
        public override void EnsureProjectConfigurationIsValid()
        {
            IProject project = _tmControl.ProjectConfiguration as IProject;
            if (project != null)
            {
                if (project.LanguageDirections.Length > 0)
                {
                    ILanguageDirection languageDirection = project.LanguageDirections[0];
                    ProjectCascadeItem projectCascadeItem = languageDirection.CascadeItem != null && languageDirection.CascadeItem.OverrideParent
                        ? languageDirection.CascadeItem
                        : project.CascadeItem;

                    if (projectCascadeItem != null)
                    {
                        if (projectCascadeItem.CascadeEntryItems.Count > 0)
                        {
                            ProjectCascadeEntryItem pcei = projectCascadeItem.CascadeEntryItems.First();

                            ITranslationProvider tmp = _tmControl.GetTranslationProvider(pcei.MainTranslationProviderItem);
                            // Only a file-based TM as the main provider is checked; entries with
                            // other provider types are left in place.
                            if (tmp is FileBasedTranslationMemory tm)
                            {
                                string message;
                                if (!LicenseUtilsStarter.IsValidInPlaceTranslationMemory(tm, out message))
                                {
                                    string error = StringResources.TranslationMemoriesControl_TmWillBeRemoved;
                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        // The specific reason, when one is given, is appended to
                                        // the general notice after a space.
                                        error = error + " " + message;
                                    }
                                    GlobalServices.MessageService.ShowError(_tmControl, error);

                                    // The entry is removed from the live cascade item, not from a
                                    // copy, so the project configuration itself changes.
                                    projectCascadeItem.CascadeEntryItems.Remove(pcei);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the size of the single TM that the control resolves, passing it to the base
        /// overload.
        /// </summary>
        public override void UpdateTranslationMemorySizeDisplay()
        {
            ITranslationMemory tm = GetSingleTranslationMemory();
            UpdateTranslationMemorySizeDisplay(tm);
        }
    }

    /// <summary>
    /// Derives from AbstractUiStrategy rather than DefaultUiStrategy and makes a package project
    /// almost read-only: nothing can be added, created, deleted or imported.
    /// </summary>
    public class StarterPackageProjectUiStrategy : AbstractUiStrategy
    {
        public StarterPackageProjectUiStrategy(TranslationMemoriesControl tmControl)
            : base(tmControl)
        {
        }

        public override void UpdateButtons()
        {
            ResetButtonToolTips();

            // The active row's tag can be a ProjectCascadeEntryItem or a TranslationProviderItem;
            // the matching GetTranslationProvider overload is chosen by the result of the cast.
            object firstSelectedItem = GetActiveRowCascadeEntryItem();

            ProjectCascadeEntryItem cascadeEntryItem = firstSelectedItem as ProjectCascadeEntryItem;
            ITranslationProvider translationProvider = cascadeEntryItem == null
                ? GetTranslationProvider(firstSelectedItem as TranslationProviderItem)
                : GetTranslationProvider(cascadeEntryItem);
            ITranslationMemory translationMemory = translationProvider as ITranslationMemory;

            _tmControl.AddDropDownButton.Enabled = false;
            _tmControl.CreateDropDownButton.Enabled = false;
            // Edit and Export need the active row to resolve to a TM, to be unfiltered, and
            // NumberOfSelectedRows to be 0.
            _tmControl.EditToolStripButton.Enabled = translationMemory != null && !IsActiveRowFiltered() && _tmControl.NumberOfSelectedRows == 0;
            _tmControl.DeleteToolStripButton.Enabled = false;
            _tmControl.ImportToolStripButton.Enabled = false;
            _tmControl.ExportToolStripButton.Enabled = translationMemory != null && !IsActiveRowFiltered() && _tmControl.NumberOfSelectedRows == 0;

            // When no provider was found, the disabled file-based provider for the entry is used,
            // so the upgrade checks below still get a TM to inspect.
            if (translationProvider == null)
            {
                translationProvider = _tmControl.GetDisabledFileBasedTranslationMemoryProvider(cascadeEntryItem);
                translationMemory = translationProvider as ITranslationMemory;
            }
            // The non-short-circuit | runs all four checks even after one of them returns true.
            _tmControl.UpgradeToolStripButton.Enabled =
                (TranslationMemoryUpgradeUtil.TranslationMemoryRequiresUpgradeOrFGASupportRecommended(translationMemory)
                 | TranslationMemoryUpgradeUtil.TranslationMemoryRequiresReindex(translationMemory)
                 | TranslationMemoryUpgradeUtil.TranslationMemoryRequiresAlignment(translationMemory)
                 | TranslationMemoryUpgradeUtil.TranslationMemoryRequiresModelRebuild(translationMemory))
                     // Only allow the upgrade of a single tm at a time when using the Starter package.
                     // This case really can happen only when the user has inserted a disabled tm
                     // into the project configuration.
                     && _tmControl.NumberOfSelectedRows == 0;

            // Tooltips are set after the Enabled flags because SetButtonToolTips reads the Edit
            // button's Enabled state.
            SetButtonToolTips();
            SetUpDownButtonState();
        }


        private void SetButtonToolTips()
        {
            // Upgrade is in this list, but its tooltip is overwritten two lines later, so it ends
            // up with its own text rather than the not-available text.
            SetToolTipText(
                new ToolStripItem[]
                {
                    _tmControl.AddDropDownButton,
                    _tmControl.CreateDropDownButton,
                    _tmControl.DeleteToolStripButton,
                    _tmControl.ImportToolStripButton,
                    _tmControl.UpgradeToolStripButton,
                },
                StringResources.TranslationMemoriesControl_FeatureNotAvailableForStarterPackageProjects);
            _tmControl.ExportToolStripButton.ToolTipText = StringResources.TranslationMemoriesControl_ExportButtonToolTip;
            _tmControl.UpgradeToolStripButton.ToolTipText = StringResources.TranslationMemoriesControl_UpgradeTranslationMemory;
            ToolStripButton toolStripButton = _tmControl.EditToolStripButton;
            if (!toolStripButton.Enabled)
            {
                toolStripButton.ToolTipText = StringResources.TranslationMemoriesControl_FeatureNotAvailableForStarterPackageProjects;
            }
            else
            {
                toolStripButton.ToolTipText = StringResources.TranslationMemoriesControl_EditButtonToolTip;
            }
        }

        private void SetToolTipText(IEnumerable<ToolStripItem> buttons, string toolTipText)
        {
            foreach (var button in buttons)
            {
                button.ToolTipText = toolTipText;
            }
        }

        /// <summary>
        /// Adding file-based TMs is refused in a package project, whatever the count.
        /// </summary>
        public override bool CanAddFileBasedTms(int numberToAdd)
        {
            return false;
        }

        /// <summary>
        /// The list overload refuses as well, without showing any message.
        /// </summary>
        public override bool CanAddFileBasedTms(List<FileBasedTranslationMemory> translationMemories)
        {
            return false;
        }

    }

    /// <summary>
    /// Allows several TMs in a project template, but only one TM per source–target language pair.
    /// </summary>
    public class StarterProjectTemplateUiStrategy : AbstractStarterProjectUiStrategy
    {
        public StarterProjectTemplateUiStrategy(TranslationMemoriesControl tmControl)
            : base(tmControl)
        {
        }

        public override bool CanAddFileBasedTms(int numberToAdd)
        {
            // If it's a multilanguage project, this null check won't work because LanguageDirection will be null.
            // Return true here and go to CanAddFileBasedTms(List<FileBasedTranslationMemory> translationMemories) below
            // to validate against existing language directions.
            if (_tmControl.MultiLanguage)
            {
                // A multi-language template has no single LanguageDirection, so every count is
                // accepted here and the real checks are left to the list overload.
                return true;
            }

            if (HasExistingTranslationMemories() || numberToAdd > 1)
            {
                GlobalServices.MessageService.ShowInformation(_tmControl, StringResources.LicenseUtilsStarter_OnlyOneTranslationMemoryAllowed);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null list fails; the list then fails on any duplicate pair within it, and each TM is
        /// checked against the grid and against the in-place rules, stopping at the first failure.
        /// An empty list returns true.
        /// </summary>
        public override bool CanAddFileBasedTms(List<FileBasedTranslationMemory> translationMemories)
        {
            if (translationMemories == null)
            {
                return false;
            }
            if (AreDuplicateLanguageDirections(translationMemories))
            {
                return false;
            }
            foreach (FileBasedTranslationMemory tm in translationMemories)
            {
                if (DoesConflictingEntryAlreadyExist(tm) || !CheckIsValidInPlaceTranslationMemory(tm))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares every ordered pair of distinct indexes; for example, two TMs that are both
        /// en-US to de-DE match at i=0, j=1, which shows one message and returns true.
        /// </summary>
        private bool AreDuplicateLanguageDirections(List<FileBasedTranslationMemory> tms)
        {
            if (tms == null)
            {
                return false;
            }
            for (int i = 0; i < tms.Count; i++)
            {
                for (int j = 0; j < tms.Count; j++)
                {
                    if (i != j && tms[i].LanguageDirection.SourceLanguage.Equals(tms[j].LanguageDirection.SourceLanguage) &&
                        tms[i].LanguageDirection.TargetLanguage.Equals(tms[j].LanguageDirection.TargetLanguage))
                    {
                        GlobalServices.MessageService.ShowInformation(_tmControl, StringResources.LicenseUtilsStarter_OnlyOneTranslationMemoryAllowedPerLanguageDirection);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the TM's language pair and scans the grid entries; any existing file-based TM
        /// that has a direction for that pair counts as a conflict.
        /// </summary>
        private bool DoesConflictingEntryAlreadyExist(FileBasedTranslationMemory tm)
        {
            bool foundConflict = false;
            LanguagePlatform.Core.LanguagePair languagePair = new LanguagePlatform.Core.LanguagePair(tm.LanguageDirection.SourceLanguage, tm.LanguageDirection.TargetLanguage);
            ProjectCascadeEntryItem[] entries = GetAllEntries();
            foreach (ProjectCascadeEntryItem entry in entries)
            {
                ITranslationProvider translationProvider = GetTranslationProvider(entry);
                if (translationProvider != null)
                {
                    FileBasedTranslationMemory translationMemory = translationProvider as FileBasedTranslationMemory;
                    if (translationMemory != null && translationMemory.GetLanguageDirection(languagePair) != null)
                    {
                        foundConflict = true;
                        break;
                    }
                }
            }
            // The message is shown once, after the scan, and not once for each matching entry.
            if (foundConflict)
            {
                GlobalServices.MessageService.ShowInformation(_tmControl, StringResources.LicenseUtilsStarter_OnlyOneTranslationMemoryAllowedPerLanguageDirection);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads only SingleLanguageDataSource and skips untagged rows; any non-null tag must be a
        /// ProjectCascadeEntryItem, because the cast throws otherwise.
        /// </summary>
        private ProjectCascadeEntryItem[] GetAllEntries()
        {
            List<ProjectCascadeEntryItem> result = new List<ProjectCascadeEntryItem>();
            foreach (UltraDataRow dataRow in _tmControl.SingleLanguageDataSource.Rows)
            {
                if (dataRow.Tag != null)
                {
                    result.Add((ProjectCascadeEntryItem)dataRow.Tag);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// With no TMs the size labels are hidden, with one TM its size is shown, and with several
        /// TMs the labels are hidden first and then filled from the active row's TM if the grid has
        /// an active row.
        /// </summary>
        public override void UpdateTranslationMemorySizeDisplay()
        {
            List<ITranslationMemory> tms = GetTranslationMemories();
            if (tms.Count == 0)
            {
                // We cant show any information if there is nothing in the grid
                _tmControl.ShowStarterTmSizeLabels = false;
            }
            else if (tms.Count == 1)
            {
                UpdateTranslationMemorySizeDisplay(tms[0]);
            }
            else
            {
                _tmControl.ShowStarterTmSizeLabels = false;
                bool gridInit = _tmControl != null && _tmControl.SelectTranslationMemoryGrid != null && _tmControl.SelectTranslationMemoryGrid.ActiveRow != null;
                if (gridInit)
                {
                    // The active row is marked selected before its provider is read; if that
                    // provider is not a TM, the labels stay hidden.
                    _tmControl.SelectTranslationMemoryGrid.ActiveRow.Selected = true;
                    ITranslationMemory tm = GetActiveRowProvider() as ITranslationMemory;
                    if (tm != null)
                    {
                        UpdateTranslationMemorySizeDisplay(tm);
                    }
                }
            }
        }
    }
}
