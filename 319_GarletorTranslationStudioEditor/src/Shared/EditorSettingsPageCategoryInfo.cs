/*
 * Describes the Editor settings category to the settings framework and registers the editor's
 * settings pages under it. The metadata class links to the category class through
 * SettingsPageCategoryType. It marks the category as a root with no parent and places it before
 * the category with id FilterAdministratorSettingsCategory. When the category is initialized,
 * OnInit adds twelve page references.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using System;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.Shared
{
  internal class EditorSettingsPageCategoryInfo : ISettingsPageCategoryMetadata
  {
    /// <summary>
    /// Name, Description and Icon are settable and start from resource values, while the remaining
    /// metadata members are fixed getters.
    /// </summary>
    public string Name { get; set; } = StringResources.Editor_SettingsPageCategory;

    public string Description { get; set; } = StringResources.Editor_SettingsPageCategory_Description;

    /// <summary>
    /// Fixed identifier string; other metadata refers to categories by such ids, as
    /// ParentSettingsPageCategoryId and InsertBefore do here.
    /// </summary>
    public string Id => "Editor_SettingsPageCategory";

    /// <summary>
    /// An empty string, not null, signals that there is no parent, which matches IsRoot returning
    /// true.
    /// </summary>
    public string ParentSettingsPageCategoryId => string.Empty;

    public Icon Icon { get; set; } = ImageResources.EditorView_Icon;

    public string HelpTopic => string.Empty;

    /// <summary>
    /// Placement is anchored only on this id, since InsertAfter returns null.
    /// </summary>
    public string InsertBefore => "FilterAdministratorSettingsCategory";

    public string InsertAfter => null;

    /// <summary>
    /// Connects this metadata to the class whose OnInit registers the editor pages.
    /// </summary>
    public Type SettingsPageCategoryType => typeof(EditorSettingsPageCategory);

    public bool IsRoot => true;
  }

  internal class EditorSettingsPageCategory : AbstractSettingsPageCategory
  {
    /// <summary>
    /// The site argument is not used. Each call passes a page id, a display name and a description
    /// from StringResources, and a final string key, with the page class given only as the type
    /// argument.
    /// </summary>
    protected override void OnInit(ISettingsPageCategorySite site)
    {
      // Pages are passed to AddSettingsPage in the order of these calls.
      AddSettingsPage(new SettingsPageReference<GeneralEditorSettingsPage>("Editor_General_SettingsPage", StringResources.Editor_General_SettingsPage, StringResources.Editor_General_SettingsPage_Description, "Options_Editor"));
      AddSettingsPage(new SettingsPageReference<Editor.SpellChecker.SpellCheckSettingsPage>("Editor_SpellCheck_SettingsPage", StringResources.SpellCheckSettingsPage_Name, StringResources.SpellCheckSettingsPage_Description, "Editor_Settings_SpellCheck"));
      AddSettingsPage(new SettingsPageReference<Editor.AutoCorrect.AutoCorrectSettingsPage>("Editor_AutoCorrect_SettingsPage", StringResources.AutoCorrectSettingsPage_Name, StringResources.AutoCorrectSettingsPage_Description, "Setting_up_AutoCorrect"));
      AddSettingsPage(new SettingsPageReference<Editor.TranslationMemory.TranslationMemoryWindowSettingsPage>("Editor_TranslationMemoryWindow_SettingsPage", StringResources.TranslationMemoryWindowSettingsPage_Name, StringResources.TranslationMemoryWindowSettingsPage_Description, "Editor_Settings_TranslationMemoryWindow"));
      AddSettingsPage(new SettingsPageReference<Editor.Settings.SubsegmentMatchesWindowSettingsPage>("Editor_SubsegmentMatchesWindow_SettingsPage", StringResources.SubsegmentMatchesWindowSettingsPage_Name, StringResources.SubsegmentMatchesWindowSettingsPage_Description, "Editor_Settings_FragmentMatchesWindow"));
      AddSettingsPage(new SettingsPageReference<Editor.TranslationMemory.ConcordanceSearchWindowSettingsPage>("Editor_ConcordanceWindow_SettingsPage", StringResources.ConcordanceSearchWindowSettingsPage_Name, StringResources.ConcordanceSearchWindowSettingsPage_Description, "Editor_Settings_ConcordanceSearchWindow"));
      AddSettingsPage(new SettingsPageReference<Editor.TranslationEditor.EditorFontsSettingsPage>("Editor_Fonts_SettingsPage", StringResources.EditorFontsSettingsPage_Name, StringResources.EditorFontsSettingsPage_Description, "Editor_Settings_FontAdaptation"));
      AddSettingsPage(new SettingsPageReference<Editor.TranslationMemory.AutomationSettingsPage>("Editor_Automation_SettingsPage", StringResources.Editor_Automation_SettingsPage_Name, StringResources.Editor_Automation_SettingsPage_Description, "Editor_Settings_Automation"));
      AddSettingsPage(new SettingsPageReference<Editor.Autopropagate.AutopropagateSettingsPage>("Editor_Autopropagate_SettingsPage", StringResources.AutoPropagation_SettingsPage_Name, StringResources.AutoPropagation_SettingsPage_Description, "Editor_Settings_Autopropagate"));
      AddSettingsPage(new SettingsPageReference<Editor.Terminology.HitListSettings.HitListSettingsPage>("Editor_HitList_SettingsPage", StringResources.HitList_SettingsPage_Name, StringResources.HitList_SettingsPage_Description, "Editor_Settings_HitList"));
      AddSettingsPage(new SettingsPageReference<Editor.TranslationEditor.LanguageSettings.LanguagesSettingsPage>("Editor_Languages_SettingsPage", StringResources.Editor_Languages_SettingsPage_Name, StringResources.Editor_Languages_SettingsPage_Description, "Editor_Settings_Languages"));
      AddSettingsPage(new SettingsPageReference<Editor.TranslationEditor.TrackChanges.TrackChangesSettingsPage>("Editor_TrackChanges_SettingsPage", StringResources.Editor_TrackChanges_SettingsPage_Name, StringResources.Editor_TrackChanges_SettingsPage_Description, "Editor_Settings_TrackChanges"));
    }
  }
}
