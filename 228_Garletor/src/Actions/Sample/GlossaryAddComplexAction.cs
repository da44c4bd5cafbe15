/*
 * Ribbon button that adds a glossary to the controller's projects through GlossaryAdderComplex,
 * showing a busy label and icon while the work runs.
 */
using System;

using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;

namespace Garletor.Actions.Sample
{
  [Action("GlossaryAddComplexAction", Name = "GlossaryAddComplexAction_Name", Icon = "new-complex")]

  [ActionLayout(typeof(ProjectGlossariesGroup), 5, DisplayType.Default)]
  public class GlossaryAddComplexAction : GlossaryGenericAction
  {
    protected override void Execute()
    {
      StartBusy();
      try
      {
        new GlossaryAdderComplex().Add(Controller);

      }
      finally
      {
        // Runs in finally, so the label and icon are restored even if adding throws.
        StopBusy();
      }
    }
  }

}
