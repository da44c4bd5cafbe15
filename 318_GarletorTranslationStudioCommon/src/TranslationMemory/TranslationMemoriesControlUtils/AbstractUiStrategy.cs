/*
 * Base for strategies that drive a translation memories control's toolbar: it holds the control
 * and offers helpers that subclasses combine in UpdateButtons. The helpers reset tooltips, resolve
 * the active row's provider, and decide edit, delete and move rights, mostly by asking the control
 * and honouring its OnlyAllowFileBasedTMChanges flag. Validation hooks accept everything by
 * default, while the capacity checks for adding file-based memories are left to subclasses.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationMemory = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{
    public abstract class AbstractUiStrategy
    {
        /// <summary>
        /// Control whose buttons, rows and services every helper reads and writes; set once in the
        /// constructor.
        /// </summary>
        protected readonly TranslationMemoriesControl _tmControl;

        public AbstractUiStrategy(TranslationMemoriesControl tmControl)
        {
            _tmControl = tmControl;
        }

        public abstract void UpdateButtons();

        /// <summary>
        /// Capacity checks are left abstract; the single-memory helper below routes through the
        /// list overload.
        /// </summary>
        public abstract bool CanAddFileBasedTms(int numberToAdd);

        public abstract bool CanAddFileBasedTms(List<FileBasedTranslationMemory> translationMemories);

        protected void ResetButtonToolTips()
        {
            // Action buttons first lose their tooltip; Edit, Import, Export and Upgrade then get
            // their resource text back, so Add, Create and Delete end up with no tooltip.
            ResetToolTipText(new[]
            {
                _tmControl.AddDropDownButton,
                _tmControl.CreateDropDownButton,
                _tmControl.DeleteToolStripButton,
                _tmControl.ImportToolStripButton,
                _tmControl.ExportToolStripButton,
                _tmControl.UpgradeToolStripButton
            });

            _tmControl.EditToolStripButton.ToolTipText = StringResources.TranslationMemoriesControl_EditButtonToolTip;
            _tmControl.ImportToolStripButton.ToolTipText= StringResources.TranslationMemoriesControl_ImportButtonToolTip;
            _tmControl.ExportToolStripButton.ToolTipText= StringResources.TranslationMemoriesControl_ExportButtonToolTip;
            _tmControl.UpgradeToolStripButton.ToolTipText = StringResources.TranslationMemoriesControl_UpgradeTranslationMemory;
        }

        private void ResetToolTipText(IEnumerable<ToolStripItem> buttons)
        {
            foreach (var button in buttons)
            {
                button.ToolTipText = null;
            }
        }

        /// <summary>
        /// The single memory is wrapped in a one-element list so both cases share the subclass's
        /// list check.
        /// </summary>
        public bool CanAddFileBasedTm(FileBasedTranslationMemory tm)
        {
            return CanAddFileBasedTms(new List<FileBasedTranslationMemory> { tm });
        }

        protected bool CanDeleteCascadeEntryItem(ProjectCascadeEntryItem cascadeEntryItem)
        {
            //we want to restrict deletion to only file based tm's, therefore if it's not
            //project based we do not allow deletion
            //either that or the calller set this explicitly
            if (_tmControl.OnlyAllowFileBasedTMChanges)
            {
                // Under the restriction, a null entry or null main provider item makes the
                // null-conditional chain yield null, which compares unequal to true and so blocks
                // deletion.
                return cascadeEntryItem?.MainTranslationProviderItem?.IsFileBasedTranslationMemory() == true;
            }

            return true;
        }

        protected void SetUpDownButtonState()
        {
            // Each direction asks MoveProviderRowUpDown with true as the second argument; the
            // button is enabled only when that returns true and no rows are selected.
            _tmControl.UpToolStripButton.Enabled = _tmControl.MoveProviderRowUpDown(true,true) && _tmControl.NumberOfSelectedRows == 0;
            _tmControl.DownToolStripButton.Enabled = _tmControl.MoveProviderRowUpDown(false, true) && _tmControl.NumberOfSelectedRows == 0;
        }

        protected object GetActiveRowCascadeEntryItem()
        {
            return _tmControl.GetActiveRowCascadeEntryItem();
        }

        protected ITranslationProvider GetTranslationProvider(ProjectCascadeEntryItem projectCascadeEntryItem)
        {
            // A null entry short-circuits to a null provider instead of reaching the control.
            if (projectCascadeEntryItem == null)
            {
                return null;
            }

            return _tmControl.GetTranslationProvider(projectCascadeEntryItem.MainTranslationProviderItem);
        }

        protected ITranslationProvider GetTranslationProvider(TranslationProviderItem providerItem)
        {
            return _tmControl.GetTranslationProvider(providerItem);
        }

        protected bool IsEditable(ProjectCascadeEntryItem cascadeEntryItem)
        {
            if (cascadeEntryItem == null)
            {
                return false;
            }

            if (cascadeEntryItem.MainTranslationProviderItem == null)
            {
                return false;
            }

            // Editing depends on the factory UI registered for the main provider's Uri; no
            // factory, or one without SupportsEditing, rules editing out.
            var translationProviderFactoryUI =
                _tmControl.TranslationProviderService.GetTranslationProviderFactoryUI(cascadeEntryItem.MainTranslationProviderItem.Uri);
            if (translationProviderFactoryUI == null || !translationProviderFactoryUI.SupportsEditing)
            {
                return false;
            }
                
            //only file-based tm's created through the project window will be supported because we can't guarantee underlying non-file-based source and target languages
            if (translationProviderFactoryUI is FileBasedTranslationMemoryWinFormsUI)
            {
                // A file-based provider is editable only when its memory exists at that Uri,
                // whatever the restriction flag says.
                return FileBasedTranslationMemoryUtils.DoesTranslationMemoryExist(cascadeEntryItem.MainTranslationProviderItem.Uri);
            }

            //not file-based so return true if it's not restricted to file-based providers
            return !_tmControl.OnlyAllowFileBasedTMChanges;
        }

        protected bool IsActiveRowFiltered()
        {
            return _tmControl.IsActiveRowFiltered();
        }

        /// <summary>
        /// Default hooks accept everything; subclasses override them, as the starter strategy does
        /// by accepting only FileBasedTranslationMemory.
        /// </summary>
        public virtual bool ValidateTranslationMemorySettings()
        {
            return true;
        }

        public virtual bool ValidateTranslationMemory(ITranslationMemory memory)
        {
            return true;
        }

        /// <summary>
        /// Does nothing by default; subclasses may override it.
        /// </summary>
        public virtual void EnsureProjectConfigurationIsValid()
        {
        }
    }
}
