/*
 * Builds a menu action that starts the export wizard for one termbase. It takes the export
 * definition from the captured termbase status and hands it the labels of that termbase's source
 * and target.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
    [Condition(typeof(CanExportTermbaseCondition))]
    public partial class ExportTermbaseDynamicAction : AbstractDynamicAction
    {
        public ExportTermbaseDynamicAction (TermbaseStatus tb)
            : base(System.Guid.NewGuid().ToString(), PluginResources.Menu_TermbaseExport_Name)
        {
            // The status is stored here, and Execute later reads its export definition and its
            // source and target labels from it.
            currentTermbase = tb;
            Icon = PluginResources.Termbase_Export_Icon;
        }

        public override void Execute()
        {              
            IExportDefinition exportWizard = currentTermbase.ExportDefinition;               
            // The wizard task type makes the export run interactively, with the source and target
            // labels passed in that order.
            exportWizard.ProcessExport(MtTaskType.mtWizard,currentTermbase.Source.Label, currentTermbase.Target.Label);
        }
    }
}
