/*
 * Adds a settings category for project templates where the user picks the template's starting task
 * sequence. The metadata class points the settings host at the category type, and the category's
 * OnInit adds a single page that wraps the template being edited. The page builds its selection
 * control lazily, seeds it from the template's StartTaskTemplate, and writes the choice back only
 * when Save runs.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Settings;
using Garletor.ProjectApi;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
  internal class ProjectTemplateStartTaskSettingsCategoryInfo : IProjectSettingsPageCategoryMetadata
  {
    public string Name { get; set; } = StringResources.ProjectTemplate_StartTaskTemplate_SettingsCategory;
    public string Description { get; set; } = StringResources.ProjectTemplate_StartTaskTemplate_SettingsCategory_Description;
    public Icon Icon { get; set; } = ImageResources.DefaultTaskSequence;

    public string Id => "ProjectTemplate_StartTaskTemplate_SettingsCategory";
    public string ParentSettingsPageCategoryId => string.Empty;
    public string HelpTopic => string.Empty;
    public string InsertBefore => string.Empty;
    /// <summary>
    /// Places this category directly after the language directions category in the settings tree.
    /// </summary>
    public string InsertAfter => "LanguageDirections_Category";
    public System.Type SettingsPageCategoryType => typeof(ProjectTemplateStartTaskSettingsCategory);
    /// <summary>
    /// IMPORT here matches the ChildExtensionModes the category sets in OnInit.
    /// </summary>
    public ProjectConfigurationMode Mode => ProjectConfigurationMode.IMPORT;
    public bool IsRoot => false;
  }

  internal class ProjectTemplateStartTaskSettingsCategory : AbstractProjectConfigurationSettingsCategory
  {
    protected override void OnInit(ISettingsPageCategorySite site)
    {
      base.OnInit(site);
      ChildExtensionModes = ProjectConfigurationMode.IMPORT;
      AddSettingsPage(
        new SettingsPageReference
        (
          new ProjectTemplateStartTaskSettingsPage(ProjectTemplate),
          "ProjectTemplate_StartTaskTemplate_SettingsPage",
          StringResources.BatchProcessing_StartTaskTemplate,
          StringResources.BatchProcessing_StartTaskTemplate_Description,
          "Default_Task_Sequence"
        ));
    }
  }

  internal class ProjectTemplateStartTaskSettingsPage : AbstractProjectConfigurationSettingsPage
  {
    private readonly IProjectTemplate _projectTemplate;
    private Common.Tasks.SelectTaskTemplateControl _control;

    public ProjectTemplateStartTaskSettingsPage(IProjectTemplate projectTemplate)
    {
      _projectTemplate = projectTemplate;
    }

    public override object GetControl()
    {
      // Built once and reused, so the user's unsaved selection survives repeated GetControl calls.
      if (_control == null)
      {
        _control = new Common.Tasks.SelectTaskTemplateControl(Project)
        {
          OnlyShowComplexTasks = true, // always only complex (templates)
          Workflow = _projectTemplate.ProjectsProvider.Workflow,
          InitialTaskFileTypes = new[] { TaskFileType.Project }
        };

        // set initial template
        _control.SelectedTaskTemplate = _projectTemplate.StartTaskTemplate;
      }

      return _control;
    }

    public override void ResetToDefaults()
    {
      // Relies on GetControl having created the control first, and restores the value last saved
      // on the template.
      _control.SelectedTaskTemplate = _projectTemplate.StartTaskTemplate;
    }

    public override void Save()
    {
      // Cast to IComplexTaskTemplate to match the complex-only filter set in GetControl.
      _projectTemplate.StartTaskTemplate = (IComplexTaskTemplate)_control.SelectedTaskTemplate;
    }

    public override void Dispose()
    {
      if (_control != null)
      {
        _control.Dispose();
        // Clearing the field lets a later GetControl build a fresh control and makes a second
        // Dispose do nothing.
        _control = null;
      }
    }
  }
}
