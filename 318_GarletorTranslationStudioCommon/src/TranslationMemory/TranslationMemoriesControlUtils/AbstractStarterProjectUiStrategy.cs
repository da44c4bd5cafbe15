/*
 * Sets the toolbar state of a translation memories control for starter-project setups, where
 * changes may be limited to file-based memories. UpdateButtons clears tooltips, reads the active
 * row's cascade item and resolves its provider. It then enables each button from that item, the
 * control's OnlyAllowFileBasedTMChanges flag, whether the active row is filtered, and the
 * selected-row count, and finishes with the base class's up/down logic. Only file-based memories
 * pass validation here.
 */
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{
    public abstract class AbstractStarterProjectUiStrategy : AbstractUiStrategy
    {
        protected AbstractStarterProjectUiStrategy(TranslationMemoriesControl tmControl) : base(tmControl)
        {
        }

        public override void UpdateButtons()
        {            
            ResetButtonToolTips();

            var currentCascadeItem = GetActiveRowCascadeEntryItem();

            var cascadeEntryItem = currentCascadeItem as ProjectCascadeEntryItem;            
            // The active item is either a ProjectCascadeEntryItem or a TranslationProviderItem;
            // when the first cast fails, the second overload is used, which hands null to the
            // control if the item is neither type.
            var translationProvider = cascadeEntryItem != null
                ? GetTranslationProvider(cascadeEntryItem)
                : GetTranslationProvider(currentCascadeItem as TranslationProviderItem);

            _tmControl.AddDropDownButton.Enabled = true;            

            foreach(var item in _tmControl.AddDropDownButton.DropDown.Items)
            {
                var toolItem = item as ToolStripItem;
                
                //file based tm
                var isFileBasedTM = FileBasedProviderHelper.IsProviderFileBasedTM((toolItem?.Tag as ITranslationProviderWinFormsUI));
                // When the control restricts changes to file-based memories, only menu entries
                // whose Tag provider UI is file based stay enabled; otherwise every entry is
                // enabled.
                if (toolItem != null) toolItem.Enabled = isFileBasedTM || !_tmControl.OnlyAllowFileBasedTMChanges;
            }

            _tmControl.CreateDropDownButton.Enabled = true;
            _tmControl.CreateServerbasedTMToolStripMenuItem.Enabled = !_tmControl.OnlyAllowFileBasedTMChanges;

            // A row holding a TranslationProviderItem leaves cascadeEntryItem null, so IsEditable
            // returns false and Edit stays disabled for it.
            _tmControl.EditToolStripButton.Enabled = IsEditable(cascadeEntryItem) && !IsActiveRowFiltered() &&
                _tmControl.NumberOfSelectedRows==0;

            _tmControl.DeleteToolStripButton.Enabled = _tmControl.NumberOfSelectedRows != 0 && !IsActiveRowFiltered() && CanDeleteCascadeEntryItem(cascadeEntryItem);

            var allowImportExport = translationProvider is ITranslationMemory && !IsActiveRowFiltered()
                                    && _tmControl.NumberOfSelectedRows==0;

            _tmControl.ImportToolStripButton.Enabled = allowImportExport;
            _tmControl.ExportToolStripButton.Enabled = allowImportExport;

            // The upgrade flag is read from whichever of the two item types the row holds; a row
            // of neither type gives false.
            var needsUpgrade = cascadeEntryItem?.NeedsMaintainance
                ?? (currentCascadeItem as TranslationProviderItem)?.NeedsMaintainance ?? false;

            _tmControl.UpgradeToolStripButton.Enabled = needsUpgrade && _tmControl.NumberOfSelectedRows == 0;

            SetUpDownButtonState();
        }

        public override bool ValidateTranslationMemory(ITranslationMemory memory)
        {
            //only file based is supported
            return memory is FileBasedTranslationMemory;
        }

        /// <summary>
        /// A null data source counts as having no memories, the same as an empty one.
        /// </summary>
        protected bool HasExistingTranslationMemories()
        {
            var dataSource = _tmControl.SingleLanguageDataSource;
            return dataSource != null && dataSource.Rows.Count > 0;
        }
    }
}
