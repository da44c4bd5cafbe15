/*
 * First button in the glossary group; it launches the Glossary Converter itself.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;

namespace Garletor.Actions.Sample
{
  [Action("StartGlossaryConverterAction", Name = "StartGlossaryConverterAction_Name", Icon = "gc")]
  [ActionLayout(typeof(ProjectGlossariesGroup), 1, DisplayType.Default)]
  public class StartGlossaryConverterAction : GlossaryGenericGcAction
  {

    public override void Initialize()
    {
      base.Initialize();
      // Settings are loaded only when the button came out enabled, that is, the converter was
      // found and one project is selected.
      if (Enabled)
        ConversionSettings.Init();
    }

    protected override void Execute()
    {

      GlossaryConverterDriver.RunConverter();


    }
  }
}
