/*
 * Ribbon button that imports glossaries through GlossaryImporter; as a converter action it is
 * disabled when the Glossary Converter isn't found.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;

namespace Garletor.Actions.Sample
{

    [Action("GlossaryImportAction", Name = "GlossaryImportAction_Name", Icon = "in")]

    [ActionLayout(typeof(ProjectGlossariesGroup), 4, DisplayType.Default)]
    public class GlossaryImportAction : GlossaryGenericGcAction
    {
        protected override void Execute()
        {
            StartBusy();
            try
            {
                var importer = new GlossaryImporter();
                importer.Add(Controller);
            }
            finally
            {
                // Restores the label and icon and refreshes projects even if the import throws.
                StopBusy();
            }
        }
    }
}
