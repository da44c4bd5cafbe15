/*
 * Sets the translation-memory toolbar for package projects in which the translation provider setup
 * may not be changed. Add, create, delete and import are always disabled, and their tooltips say
 * the feature is not available. Edit, export and upgrade stay usable under conditions that depend
 * on the active row, and adding file-based TMs is always refused.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{ 
  public class NoTranslationProviderChangesPackageProjectUiStrategy : AbstractUiStrategy
  {
    public NoTranslationProviderChangesPackageProjectUiStrategy(TranslationMemoriesControl tmControl) : base(tmControl)
    {
    }
    /// <summary>
    /// Resolves the provider behind the active row, which may be either a cascade entry or a
    /// provider item, then enables the buttons. The tooltips are set after the Enabled flags,
    /// because the edit tooltip depends on the final Enabled state.
    /// </summary>
    public override void UpdateButtons()
    {
      ResetButtonToolTips();
      System.Object entryItem = GetActiveRowCascadeEntryItem();
      Garletor.ProjectApi.ProjectCascadeEntryItem cascadeEntryItem = entryItem as Garletor.ProjectApi.ProjectCascadeEntryItem;
      Garletor.ProjectApi.TranslationProviderItem providerItem = entryItem as Garletor.ProjectApi.TranslationProviderItem;
      Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider translationProvider = cascadeEntryItem == null
        ? GetTranslationProvider(providerItem)
        : GetTranslationProvider(cascadeEntryItem);
      Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory translationMemory = translationProvider as Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory;
      // Editing and exporting need a real translation memory, an active row that is not filtered
      // out, and no multi-row selection.
      System.Boolean canUseSingleTm = translationMemory != null && !IsActiveRowFiltered() && _tmControl.NumberOfSelectedRows == 0;
      _tmControl.AddDropDownButton.Enabled = false;
      _tmControl.CreateDropDownButton.Enabled = false;
      _tmControl.EditToolStripButton.Enabled = canUseSingleTm;
      _tmControl.DeleteToolStripButton.Enabled = false;
      _tmControl.ImportToolStripButton.Enabled = false;
      _tmControl.ExportToolStripButton.Enabled = canUseSingleTm;
      // Prefers the cascade entry's flag. When the row holds neither kind of item, the result is
      // false.
      System.Boolean needsMaintenance = cascadeEntryItem != null
        ? cascadeEntryItem.NeedsMaintainance
        : providerItem?.NeedsMaintainance ?? false;
      _tmControl.UpgradeToolStripButton.Enabled = needsMaintenance && _tmControl.NumberOfSelectedRows == 0;
      SetButtonToolTips();
      SetUpDownButtonState();
    }
    private void SetButtonToolTips()
    {
      SetToolTipText(new System.Windows.Forms.ToolStripItem[]
      {
        _tmControl.AddDropDownButton,
        _tmControl.CreateDropDownButton,
        _tmControl.DeleteToolStripButton,
        _tmControl.ImportToolStripButton,
        _tmControl.UpgradeToolStripButton
      }, StringResources.TranslationMemoriesControl_FeatureNotAvailableForStarterPackageProjects);
      // These two assignments must follow SetToolTipText, which has just set Upgrade to the
      // unavailable text; this one overwrites it with the normal upgrade tooltip.
      _tmControl.ExportToolStripButton.ToolTipText = StringResources.TranslationMemoriesControl_ExportButtonToolTip;
      _tmControl.UpgradeToolStripButton.ToolTipText = StringResources.TranslationMemoriesControl_UpgradeTranslationMemory;
      System.Windows.Forms.ToolStripButton editButton = _tmControl.EditToolStripButton;
      // A disabled edit button gets the unavailable text rather than a normal edit hint.
      editButton.ToolTipText = editButton.Enabled
        ? StringResources.TranslationMemoriesControl_EditButtonToolTip
        : StringResources.TranslationMemoriesControl_FeatureNotAvailableForStarterPackageProjects;
    }
    private void SetToolTipText(System.Collections.Generic.IEnumerable<System.Windows.Forms.ToolStripItem> buttons, System.String toolTipText)
    {
      foreach (System.Windows.Forms.ToolStripItem button in buttons)
      {
        button.ToolTipText = toolTipText;
      }
    }
    /// <summary>
    /// Both overloads refuse adding file-based TMs, whatever the number or list passed in.
    /// </summary>
    public override System.Boolean CanAddFileBasedTms(System.Int32 numberToAdd)
    {
      return false;
    }
    public override System.Boolean CanAddFileBasedTms(System.Collections.Generic.List<Garletor.LanguagePlatform.TranslationMemoryApi.FileBasedTranslationMemory> translationMemories)
    {
      return false;
    }
  }
}
