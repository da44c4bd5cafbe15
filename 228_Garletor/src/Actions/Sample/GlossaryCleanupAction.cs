/*
 * Ribbon button that removes glossaries no longer used by projects; it is enabled only when the
 * selected projects hold at least one such glossary.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;
using Garletor.ProjectAutomation.FileBased;

namespace Garletor.Actions.Sample
{
  [Action("GlossaryCleanupAction", Name = "GlossaryCleanupAction_Name", Icon = "clean")]

  [ActionLayout(typeof(ProjectGlossariesGroup), 2, DisplayType.Default)]
  public class GlossaryCleanupAction : GlossaryGenericAction
  {
    public override void Initialize()
    {
      base.Initialize();
    }

    public override bool CanEnable()
    {
      var selProjs = Controller.SelectedProjects;
      int orphanCount = 0;

      foreach (var project in selProjs)
      {
        // Sums unused glossaries over every selected project; the base handlers call this on each
        // selection or activation change, so the count is redone then.
        orphanCount += GlossaryCleaner.GetUnusedGlossaries(project).Count;
      }

      return orphanCount > 0;
    }

    protected override void Execute()
    {
      StartBusy();
      try
      {
        new GlossaryCleaner().Add(Controller);
      }
      finally
      {
        StopBusy();
      }
    }
  }
}
