/*
 * Same flow as the complex add action but through GlossaryAdderSimple; it sits sixth in the
 * glossary ribbon group and can also be reached with Alt+F8.
 */
using System;
using System.Windows.Forms;

using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;

namespace Garletor.Actions.Sample
{
  [Action("GlossaryAddSimpleAction", Name = "GlossaryAddSimpleAction_Name", Icon = "new-simple")]

  [ActionLayout(typeof(ProjectGlossariesGroup), 6, DisplayType.Default)]
  [Shortcut(Keys.F8 | Keys.Alt)]

  public class GlossaryAddSimpleAction : GlossaryGenericAction
  {
    protected override void Execute()
    {
      StartBusy();
      try
      {
        new GlossaryAdderSimple().Add(Controller);
      }
      finally
      {
        // Restores the saved label and icon and refreshes projects whether or not adding
        // succeeded.
        StopBusy();
      }
    }
  }
}
