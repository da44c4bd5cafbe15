/*
 * Ribbon button that exports glossaries through GlossaryExporter; it needs the Glossary Converter
 * and is enabled only if a selected project has at least one local termbase.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;
using Garletor.ProjectAutomation.Core;

namespace Garletor.Actions.Sample
{
  [Action("GlossaryExportAction", Name = "GlossaryExportAction_Name", Icon = "out")]

  [ActionLayout(typeof(ProjectGlossariesGroup), 3, DisplayType.Default)]
  public class GlossaryExportAction : GlossaryGenericGcAction
  {
    public override bool CanEnable()
    {
      var selProjs = Controller.SelectedProjects;

      int localTermbaseCount = 0;
      
      foreach (var project in selProjs) // really only needed to test one, but do them all
      {
        var termbaseConfig = project.GetTermbaseConfiguration(false);

        foreach (var element in termbaseConfig.Termbases)
        {
          // Compares the exact runtime type, so an object of a class derived from LocalTermbase is
          // not counted.
          if (element.GetType() == typeof(LocalTermbase)) // counting only non database ones
            localTermbaseCount++;
        }
      }

      // With no selected projects the loop never runs and the button stays disabled.
      return (localTermbaseCount > 0);
    }

    protected override void Execute()
    {
      StartBusy();
      try
      {
        new GlossaryExporter().Add(Controller);
      }
      finally
      {
        StopBusy();
      }
    }
  }
}
