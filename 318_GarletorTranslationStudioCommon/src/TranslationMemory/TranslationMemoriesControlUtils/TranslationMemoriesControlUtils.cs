/*
 * Support types for a translation memories control: a grid that paints a faded watermark label, UI
 * strategies that set the control's toolbar buttons and limit which file-based memories may be
 * added, and a factory that narrows a project cascade to one language direction. Each strategy
 * reads and changes the TranslationMemoriesControl passed to its constructor. The starter-project
 * strategies refuse an add or a configuration by showing a message through the global message
 * service and returning false. The factory builds the cascade for one direction, works out which
 * provider items that cascade keeps, and removes all other items from a copy of the general
 * cascade item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils;
using Garletor.TranslationStudio.Common.TranslationProvider;
namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{
    /// <summary>
    /// Grid that, after its normal painting, draws Label centred over the control in bold,
    /// semi-transparent black, using the largest tried font size at which the text fits.
    /// </summary>
    public class UltraGridWithLabel : UltraGrid
    {
        public string Label { get; set; }
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Base painting runs first, so the label is drawn on top of the grid content.
            base.OnPaint(pe);
            var text = Label;
            if (!string.IsNullOrEmpty(text))
            {
                var fontFamily = Font.FontFamily;
                const FontStyle fontStyle = FontStyle.Bold;
                // A value of -1 means no size has fitted yet; the drawing step below is skipped
                // unless the loop sets a size.
                float fontSize = -1;
                float textWidth = -1;
                float textHeight = -1;
                // Tries sizes 72, 68, 64 … 8 and keeps the first one, which is also the largest,
                // whose measured text is strictly smaller than the control in both width and
                // height. For example, on a 300 by 200 grid where 44 measures too wide and 40
                // measures 280 by 60, size 40 is used. If even size 8 does not fit, nothing is
                // drawn.
                for (var size = 72; size >= 8; size -= 4)
                {
                    // Each trial font is disposed at the end of its iteration, so the chosen size
                    // is recreated as a new font below.
                    using (var font = new Font(fontFamily, size, fontStyle))
                    {
                        // Measure the width and height of the text using the graphics object.
                        var textSize = pe.Graphics.MeasureString(text, font);
                        if (textSize.Width < Width && textSize.Height < Height)
                        {
                            fontSize = size;
                            textWidth = textSize.Width;
                            textHeight = textSize.Height;
                            break;
                        }
                    }
                }
                if (fontSize > 0)
                {
                    using (var font = new Font(fontFamily, fontSize, fontStyle))
                    {
                        // An alpha of 64 out of 255 makes the text about a quarter opaque, so the
                        // grid stays readable beneath it.
                        using (var brush = new SolidBrush(Color.FromArgb(64, Color.Black)))
                        {
                            // The origin moves to the control's centre, and the text is drawn at
                            // minus half its measured size, which places the text's centre on the
                            // control's centre.
                            pe.Graphics.TranslateTransform(Width/2f, Height/2f);
                            pe.Graphics.DrawString(text, font, brush, -textWidth/2f, -textHeight/2f);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Strategy for unrestricted projects. Button states depend only on the active row, the
    /// selection count and the control's file-based-only flag, and both overloads allow adding any
    /// file-based memories.
    /// </summary>
    public class DefaultUiStrategy : AbstractUiStrategy
    {
        public DefaultUiStrategy(TranslationMemoriesControl tmControl)
            : base(tmControl)
        {
        }
        public override void UpdateButtons()
        {
            // This runs before any button state is set, so a derived strategy that calls this
            // method and then sets a tool tip, as NoCreateTmProjectUiStrategy does, keeps its own
            // tip.
            ResetButtonToolTips();
            object activeRowCascadeEntryItem = GetActiveRowCascadeEntryItem();
            var projectCascadeEntryItem = activeRowCascadeEntryItem as ProjectCascadeEntryItem;
            // The active row holds either a project cascade entry or a plain provider item, and
            // each type has its own GetTranslationProvider overload. A row of neither type reaches
            // the second overload with null from the failed cast.
            ITranslationProvider translationProvider = projectCascadeEntryItem != null
                ? GetTranslationProvider(projectCascadeEntryItem)
                : GetTranslationProvider(activeRowCascadeEntryItem as TranslationProviderItem);
            // tm is null for any provider that is not a translation memory, which disables import
            // and export below.
            var tm = translationProvider as ITranslationMemory;
            _tmControl.AddDropDownButton.Enabled = true;
            // Each add-menu item carries its provider UI in Tag. When the control only allows
            // changes to file-based memories, items whose UI supports neither file-based URI are
            // disabled.
            foreach (ToolStripItem item in _tmControl.AddDropDownButton.DropDown.Items)
            {
                var isFileBasedTm = FileBasedProviderHelper.IsProviderFileBasedTM(item.Tag as ITranslationProviderWinFormsUI);
                item.Enabled = isFileBasedTm || !_tmControl.OnlyAllowFileBasedTMChanges;
            }
            _tmControl.CreateDropDownButton.Enabled = true;
            // Creating a server-based memory follows the same file-based-only restriction as the
            // add menu.
            _tmControl.CreateServerbasedTMToolStripMenuItem.Enabled = !_tmControl.OnlyAllowFileBasedTMChanges;
            // Edit, import, export and upgrade require NumberOfSelectedRows to be 0, while delete
            // requires it to be non-zero. None of edit, delete, import or export is enabled while
            // the active row is filtered.
            _tmControl.EditToolStripButton.Enabled = IsEditable(projectCascadeEntryItem) && !IsActiveRowFiltered() && _tmControl.NumberOfSelectedRows == 0;
            _tmControl.DeleteToolStripButton.Enabled = _tmControl.NumberOfSelectedRows != 0 && !IsActiveRowFiltered() && CanDeleteCascadeEntryItem(projectCascadeEntryItem);
            _tmControl.ImportToolStripButton.Enabled = tm != null && !IsActiveRowFiltered() && _tmControl.NumberOfSelectedRows == 0;
            _tmControl.ExportToolStripButton.Enabled = tm != null && !IsActiveRowFiltered() && _tmControl.NumberOfSelectedRows == 0;
            // Reads NeedsMaintainance from whichever item type the active row holds; a row of
            // neither type counts as not needing maintenance.
            _tmControl.UpgradeToolStripButton.Enabled = (projectCascadeEntryItem != null ? projectCascadeEntryItem.NeedsMaintainance : (activeRowCascadeEntryItem as TranslationProviderItem)?.NeedsMaintainance ?? false)
                && _tmControl.NumberOfSelectedRows == 0;
            SetUpDownButtonState();
        }
        /// <summary>
        /// Unrestricted projects put no limit on the number of file-based memories added.
        /// </summary>
        public override bool CanAddFileBasedTms(int numberToAdd)
        {
            return true;
        }
        public override bool CanAddFileBasedTms(List<FileBasedTranslationMemory> translationMemories)
        {
            return true;
        }
    }
    /// <summary>
    /// Uses the default button logic, but always disables creating a memory and sets a tool tip
    /// saying the feature is unavailable. This override runs after the base method, so its settings
    /// replace the base values.
    /// </summary>
    public class NoCreateTmProjectUiStrategy : DefaultUiStrategy
    {
        public NoCreateTmProjectUiStrategy(TranslationMemoriesControl tmControl)
            : base(tmControl)
        {
        }
        public override void UpdateButtons()
        {
            base.UpdateButtons();
            _tmControl.CreateDropDownButton.Enabled = false;
            _tmControl.CreateDropDownButton.ToolTipText = StringResources.TranslationMemoriesControl_FeatureNotAvailableForStarterPackageProjects;
        }
    }
    /// <summary>
    /// Builds, from a project's general cascade item, a cascade item for a single language
    /// direction. ProjectCascadeFactory decides which provider items belong to that direction, and
    /// every other provider item is removed from a copy of the general item.
    /// </summary>
    public class SpecificCascadeItemFactory
    {
        private readonly ITranslationProviderService _translationProviderService;
        private readonly IEnumerable<IMultiTmLanguageDirectionFactory> _multiTmLanguageDirectionFactories;
        public SpecificCascadeItemFactory(ITranslationProviderService translationProviderService, IEnumerable<IMultiTmLanguageDirectionFactory> multiTmLanguageDirectionFactories)
        {
            _translationProviderService = translationProviderService;
            _multiTmLanguageDirectionFactories = multiTmLanguageDirectionFactories;
        }
        /// <summary>
        /// First builds the direction's cascade and lists every main and project provider item in
        /// the general item. It keeps the items the cascade uses, plus disabled main items whose
        /// project items the cascade uses, and removes all other items. For example, take entry A
        /// (main A, project items P1 and P2) and entry B (main B only). If the cascade holds only
        /// P1 and A is disabled, the kept set is {P1, A}, the removed set is {P2, B}, and the
        /// result has entry A with P1 alone.
        /// </summary>
        public ProjectCascadeItem CreateSpecificCascadeItem(ProjectCascadeItem generalCascadeItem, LanguagePair languageDirection,
            IServerEvents serverEvents)
        {
            ProjectCascade cascade = GetCascade(generalCascadeItem, languageDirection, serverEvents);
            IList<ITranslationProviderItem> allTranslationProviderItems = GetAllTranslationProviderItems(generalCascadeItem);
            IList<ITranslationProviderItem> cascadeTranslationProviderItems = GetCascadeTranslationProviderItems(cascade);
            IList<ITranslationProviderItem> translationProviderItems =
                GetCascadeTranslationProviderItemsWithDisabledMainTps(generalCascadeItem, cascadeTranslationProviderItems);
            IList<ITranslationProviderItem> removedTranslationProviderItems =
                SubtractTranslationProviderItems(allTranslationProviderItems, translationProviderItems);
            ProjectCascadeItem specificCascadeItem =
                RemoveTranslationProviderItems(generalCascadeItem, removedTranslationProviderItems);
            return specificCascadeItem;
        }
        /// <summary>
        /// Builds the cascade for languageDirection from the general item, using the provider cache
        /// and credential store shared through the translation provider service.
        /// </summary>
        private ProjectCascade GetCascade(ProjectCascadeItem generalCascadeItem, LanguagePair languageDirection,
            IServerEvents serverEvents)
        {
            ITranslationProviderCache translationProviderCache = _translationProviderService.TranslationProviderCache;
            ITranslationProviderCredentialStore translationProviderCredentialStore = _translationProviderService.TranslationProviderCredentialStore;
            var cascadeFactory = new ProjectCascadeFactory(translationProviderCache, translationProviderCredentialStore,
                serverEvents, _multiTmLanguageDirectionFactories);
            var cascadeSettings = new ProjectCascadeSettings(generalCascadeItem, null, languageDirection);
            return cascadeFactory.CreateCascade(cascadeSettings, true, false);
        }
        /// <summary>
        /// Flattens the general item so that each entry contributes its main item, if any, followed
        /// by its project items, if any. Duplicates are kept.
        /// </summary>
        private IList<ITranslationProviderItem> GetAllTranslationProviderItems(ProjectCascadeItem cascadeItem)
        {
            IList<ITranslationProviderItem> translationProviderItems = new List<ITranslationProviderItem>();
            foreach (ProjectCascadeEntryItem cascadeEntryItem in cascadeItem.CascadeEntryItems)
            {
                if (cascadeEntryItem.MainTranslationProviderItem != null)
                {
                    translationProviderItems.Add(cascadeEntryItem.MainTranslationProviderItem);
                }
                if (cascadeEntryItem.ProjectTranslationProviderItems != null)
                {
                    foreach (ITranslationProviderItem translationProviderItem in cascadeEntryItem.ProjectTranslationProviderItems)
                    {
                        translationProviderItems.Add(translationProviderItem);
                    }
                }
            }
            return translationProviderItems;
        }
        /// <summary>
        /// Collects one provider item per cascade entry, in cascade order.
        /// </summary>
        private IList<ITranslationProviderItem> GetCascadeTranslationProviderItems(ProjectCascade cascade)
        {
            IList<ITranslationProviderItem> translationProviderItems = new List<ITranslationProviderItem>();
            foreach (ProjectCascadeEntry cascadeEntry in cascade.CascadeEntries)
            {
                translationProviderItems.Add(cascadeEntry.ProjectCascadeEntryData.TranslationProviderItem);
            }
            return translationProviderItems;
        }
        /// <summary>
        /// Starts from a new list, so the caller's list is not changed. A disabled main item is
        /// added back when at least one of its project items is among the cascade's items. Without
        /// this step, RemoveTranslationProviderItems would see that main item in the removed set
        /// and drop its whole entry, including the project items the cascade still uses.
        /// </summary>
        private IList<ITranslationProviderItem> GetCascadeTranslationProviderItemsWithDisabledMainTps(ProjectCascadeItem generalCascadeItem,
            IList<ITranslationProviderItem> cascadeTranslationProviderItems)
        {
            var translationProviderItems = new List<ITranslationProviderItem>(cascadeTranslationProviderItems);
            if (generalCascadeItem != null && generalCascadeItem.CascadeEntryItems != null)
            {
                IList<TranslationProviderItem> cascadeProjectTranslationProviderItems =
                    GetCascadeProjectTranslationProviderItems(generalCascadeItem, cascadeTranslationProviderItems);
                foreach (ProjectCascadeEntryItem cascadeEntryItem in generalCascadeItem.CascadeEntryItems)
                {
                    if (cascadeEntryItem.MainTranslationProviderItem != null && !cascadeEntryItem.MainTranslationProviderItem.Enabled &&
                        cascadeEntryItem.ProjectTranslationProviderItems != null &&
                        cascadeEntryItem.ProjectTranslationProviderItems.Intersect<ITranslationProviderItem>(cascadeProjectTranslationProviderItems).Count() > 0)
                    {
                        translationProviderItems.Add(cascadeEntryItem.MainTranslationProviderItem);
                    }
                }
            }
            return translationProviderItems;
        }
        /// <summary>
        /// Keeps only the cascade items that appear as a project item in some entry of the general
        /// item. The foreach casts every element to TranslationProviderItem.
        /// </summary>
        private IList<TranslationProviderItem> GetCascadeProjectTranslationProviderItems(ProjectCascadeItem generalCascadeItem, IList<ITranslationProviderItem> cascadeTranslationProviderItems)
        {
            IList<TranslationProviderItem> translationProviderItems = new List<TranslationProviderItem>();
            foreach (TranslationProviderItem translationProviderItem in cascadeTranslationProviderItems)
            {
                if (IsProjectTranslationProviderItem(generalCascadeItem, translationProviderItem))
                {
                    translationProviderItems.Add(translationProviderItem);
                }
            }
            return translationProviderItems;
        }
        /// <summary>
        /// Searches every entry's project items in order, comparing with object.Equals, so the
        /// match follows the item type's own Equals override if it has one.
        /// </summary>
        private bool IsProjectTranslationProviderItem(ProjectCascadeItem cascadeItem, TranslationProviderItem translationProviderItem)
        {
            foreach (ProjectCascadeEntryItem cascadeEntryItem in cascadeItem.CascadeEntryItems)
            {
                if (cascadeEntryItem.ProjectTranslationProviderItems != null)
                {
                    foreach (TranslationProviderItem projectTranslationProviderItem in cascadeEntryItem.ProjectTranslationProviderItems)
                    {
                        if (Equals(translationProviderItem, projectTranslationProviderItem))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Set difference a minus b using Contains. It keeps a's order and any duplicates from a.
        /// </summary>
        private IList<ITranslationProviderItem> SubtractTranslationProviderItems(
            IList<ITranslationProviderItem> aTranslationProviderItems,
            IList<ITranslationProviderItem> bTranslationProviderItems)
        {
            IList<ITranslationProviderItem> removedTranslationProviderItems = new List<ITranslationProviderItem>();
            foreach (ITranslationProviderItem translationProviderItem in aTranslationProviderItems)
            {
                if (!bTranslationProviderItems.Contains(translationProviderItem))
                {
                    removedTranslationProviderItems.Add(translationProviderItem);
                }
            }
            return removedTranslationProviderItems;
        }
        /// <summary>
        /// Works on cascadeItem0.Copy() and walks both lists from the end, so RemoveAt does not
        /// shift indexes that are still to be visited. An entry whose main item is listed is
        /// dropped whole; otherwise only its listed project items are removed.
        /// </summary>
        private ProjectCascadeItem RemoveTranslationProviderItems(ProjectCascadeItem cascadeItem0,
            IList<ITranslationProviderItem> removeTranslationProviderItems)
        {
            ProjectCascadeItem cascadeItem = cascadeItem0.Copy();
            for (int i = cascadeItem.CascadeEntryItems.Count - 1; i >= 0; i--)
            {
                ProjectCascadeEntryItem cascadeEntryItem = cascadeItem.CascadeEntryItems[i];
                if (removeTranslationProviderItems.Contains(cascadeEntryItem.MainTranslationProviderItem))
                {
                    cascadeItem.CascadeEntryItems.RemoveAt(i);
                }
                else if (cascadeEntryItem.ProjectTranslationProviderItems != null)
                {
                    for (int j = cascadeEntryItem.ProjectTranslationProviderItems.Count - 1; j >= 0; j--)
                    {
                        ITranslationProviderItem projectTranslationProviderItem = cascadeEntryItem.ProjectTranslationProviderItems[j];
                        if (removeTranslationProviderItems.Contains(projectTranslationProviderItem))
                        {
                            cascadeEntryItem.ProjectTranslationProviderItems.RemoveAt(j);
                        }
                    }
                }
            }
            return cascadeItem;
        }
    }
    /// <summary>
    /// Event data for a grid header check box: the column header, its check state and the rows it
    /// applies to, all fixed at construction.
    /// </summary>
    public class HeaderCheckBoxEventArgs : EventArgs
    {
        public HeaderCheckBoxEventArgs(Infragistics.Win.UltraWinGrid.ColumnHeader hdrColumnHeader, CheckState chkCheckState, RowsCollection rows)
        {
            Header = hdrColumnHeader;
            CurrentCheckState = chkCheckState;
            Rows = rows;
        }
        public RowsCollection Rows { get; }
        public Infragistics.Win.UltraWinGrid.ColumnHeader Header { get; }
        public CheckState CurrentCheckState { get; }
    }
    /// <summary>
    /// Starter-project strategy that allows at most one file-based memory. It checks this when
    /// memories are added, when settings are validated and when a project configuration is loaded.
    /// </summary>
    public class OnlyOneTmInPlaceProjectUiStrategy : AbstractStarterProjectUiStrategy
    {
        public OnlyOneTmInPlaceProjectUiStrategy(TranslationMemoriesControl tmControl)
            : base(tmControl)
        {
        }
        public override bool CanAddFileBasedTms(int numberToAdd)
        {
            // Refuses with a message when HasExistingTranslationMemories is true or more than one
            // memory is being added. For example, adding 2 memories to a project with none is
            // refused, and adding 1 passes.
            if (HasExistingTranslationMemories() || numberToAdd > 1)
            {
                GlobalServices.MessageService.ShowInformation(StringResources.ProjectLicenseUtils_OnlyOneTranslationMemoryAllowed);
                return false;
            }
            return true;
        }
        public override bool CanAddFileBasedTms(List<FileBasedTranslationMemory> translationMemories)
        {
            // A null or empty list is refused without a message; otherwise the count goes through
            // the numeric check, which shows the message itself.
            return translationMemories != null && translationMemories.Count != 0 && CanAddFileBasedTms(translationMemories.Count);
        }
        /// <summary>
        /// With no language direction there is nothing to check, so validation passes. Otherwise
        /// the direction's cascade item is used if it overrides the parent, and the project's item
        /// otherwise. That item is copied and given the control's current entries, then checked by
        /// ProjectLicenseUtils.IsValidInPlaceCascade. If the check fails and returns a message, the
        /// message is shown as an error. The entries are put on the copy, not on the
        /// configuration's cascade item.
        /// </summary>
        public override bool ValidateTranslationMemorySettings()
        {
            if (!IsLanguageDirection())
            {
                return true;
            }
            ILanguageDirection languageDirection;
            // In multi-language mode, having more than one direction fails here after an error
            // message is shown.
            if (!VerifyAndGetSingleLanguageDirection(out languageDirection))
            {
                return false;
            }
            ProjectCascadeItem cascadeItem = languageDirection.CascadeItem != null && languageDirection.CascadeItem.OverrideParent
                ? languageDirection.CascadeItem
                : _tmControl.ProjectConfiguration.CascadeItem;
            var copiedCascadeItem = cascadeItem?.Copy();
            if(copiedCascadeItem != null)
            {
                IList<ProjectCascadeEntryItem> entries = _tmControl.GetEntries();
                copiedCascadeItem.CascadeEntryItems = entries;
                string message;
                bool result = ProjectLicenseUtils.IsValidInPlaceCascade(languageDirection, copiedCascadeItem,
                    _tmControl.TranslationProviderService, out message);
                if (!result && !string.IsNullOrEmpty(message))
                {
                    GlobalServices.MessageService.ShowError(message);
                }
                return result;
            }
            return true;
        }
        /// <summary>
        /// In multi-language mode there must be a non-empty LanguageDirections array; otherwise the
        /// control's single LanguageDirection must be set.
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
        private bool VerifyAndGetSingleLanguageDirection(out ILanguageDirection languageDirection)
        {
            languageDirection = null;
            if (!IsLanguageDirection())
            {
                return false;
            }
            if (_tmControl.MultiLanguage)
            {
                ILanguageDirection[] languageDirections = _tmControl.ProjectConfiguration.LanguageDirections;
                // IsLanguageDirection has just confirmed at least one element, so index 0 below is
                // valid when this branch is not taken.
                if (languageDirections.Length > 1)
                {
                    GlobalServices.MessageService.ShowError(StringResources.ProjectLicenseUtils_MoreThanOneTranslationMemory);
                    return false;
                }
                languageDirection = languageDirections[0];
                return true;
            }
            languageDirection = _tmControl.LanguageDirection;
            return true;
        }
        /// <summary>
        /// Applies only when the configuration is an IProject with at least one direction. If the
        /// first entry of the first direction's effective cascade is a file-based memory, the user
        /// is shown a message and that entry is removed between BeginEdit and EndEdit. The change
        /// is made to the cascade item itself, not to a copy.
        /// </summary>
        public override void EnsureProjectConfigurationIsValid()
        {
            if (_tmControl.ProjectConfiguration is IProject project && project.LanguageDirections.Length > 0)
            {
                ILanguageDirection languageDirection = project.LanguageDirections[0];
                ProjectCascadeItem cascadeItem = languageDirection.CascadeItem != null && languageDirection.CascadeItem.OverrideParent
                    ? languageDirection.CascadeItem
                    : project.CascadeItem;
                if (cascadeItem != null && cascadeItem.CascadeEntryItems.Count > 0)
                {
                    ProjectCascadeEntryItem cascadeEntryItem = cascadeItem.CascadeEntryItems.First();
                    ITranslationProvider tp = _tmControl.GetTranslationProvider(cascadeEntryItem.MainTranslationProviderItem);
                    if (tp is FileBasedTranslationMemory)
                    {
                        // remove file based tm
                        GlobalServices.MessageService.ShowError(StringResources.TranslationMemoriesControl_TmWillBeRemoved);
                        cascadeItem.BeginEdit();
                        cascadeItem.CascadeEntryItems.Remove(cascadeEntryItem);
                        cascadeItem.EndEdit();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Project template strategy allowing one memory per language direction. In multi-language mode
    /// the count is not limited, while in single-language mode only one memory is allowed. Lists
    /// are refused when two memories share source and target languages, or when one matches a
    /// direction already present in the grid.
    /// </summary>
    public class SingleTmPerLanguageDirectionProjectTemplateUiStrategy : AbstractStarterProjectUiStrategy
    {
        public SingleTmPerLanguageDirectionProjectTemplateUiStrategy(TranslationMemoriesControl tmControl)
            : base(tmControl)
        {
        }
        public override bool CanAddFileBasedTms(int numberToAdd)
        {
            // A multi-language template may hold several memories, one per direction, so the count
            // alone refuses nothing; the list overload checks the directions.
            if (_tmControl.MultiLanguage)
            {
                return true;
            }
            if (HasExistingTranslationMemories() || numberToAdd > 1)
            {
                GlobalServices.MessageService.ShowInformation(StringResources.ProjectLicenseUtils_OnlyOneTranslationMemoryAllowed);
                return false;
            }
            return true;
        }
        public override bool CanAddFileBasedTms(List<FileBasedTranslationMemory> translationMemories)
        {
            // A null list is refused without a message. An empty list passes both checks below and
            // is accepted.
            if (translationMemories == null)
            {
                return false;
            }
            if (AreDuplicateLanguageDirections(translationMemories, GlobalServices.MessageService))
            {
                return false;
            }
            foreach (FileBasedTranslationMemory tm in translationMemories)
            {
                if (DoesConflictingEntryAlreadyExist(tm, GlobalServices.MessageService))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Compares every ordered pair with i != j and stops at the first match. For example, two
        /// memories that both go from English to German match at i = 0, j = 1, so the message is
        /// shown once and true is returned.
        /// </summary>
        private bool AreDuplicateLanguageDirections(List<FileBasedTranslationMemory> tms, IMessageService messageService)
        {
            for (int i = 0; i < tms.Count; i++)
            {
                for (int j = 0; j < tms.Count; j++)
                {
                    if (i != j &&
                        tms[i].LanguageDirection.SourceLanguage.Equals(tms[j].LanguageDirection.SourceLanguage) &&
                        tms[i].LanguageDirection.TargetLanguage.Equals(tms[j].LanguageDirection.TargetLanguage))
                    {
                        messageService.ShowInformation(StringResources.ProjectLicenseUtils_OnlyOneTranslationMemoryAllowedPerLanguageDirection);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Looks at grid rows whose Tag is set, and reports a conflict when a file-based memory
        /// there has a direction for tm's source and target pair. Untagged rows, rows with no
        /// provider and providers that are not file-based memories are skipped.
        /// </summary>
        private bool DoesConflictingEntryAlreadyExist(FileBasedTranslationMemory tm, IMessageService messageService)
        {
            var tmLanguageDirection = new LanguagePair(tm.LanguageDirection.SourceLanguage, tm.LanguageDirection.TargetLanguage);
            foreach (UltraDataRow row in _tmControl.SingleLanguageDataSource.Rows)
            {
                if (row.Tag != null)
                {
                    // Tags are cast directly, so every tagged row must hold a
                    // ProjectCascadeEntryItem.
                    var cascadeEntryItem = (ProjectCascadeEntryItem)row.Tag;
                    ITranslationProvider tp = GetTranslationProvider(cascadeEntryItem);
                    if (tp != null)
                    {
                        var tm2 = tp as FileBasedTranslationMemory;
                        if (tm2 != null && tm2.GetLanguageDirection(tmLanguageDirection) != null)
                        {
                            messageService.ShowInformation(StringResources.ProjectLicenseUtils_OnlyOneTranslationMemoryAllowedPerLanguageDirection);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
