/*
 * Builds a menu action that runs the import wizard for one termbase and then makes that termbase
 * the active one. The import definition and the source and target labels all come from the
 * termbase status captured at construction. Activation goes through the global termbase service.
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
    [Condition(typeof(CanImportTermbaseCondition))]
    public partial class ImportTermbaseDynamicAction : AbstractDynamicAction
    {
        public ImportTermbaseDynamicAction(TermbaseStatus tb)
            : base(System.Guid.NewGuid().ToString(), PluginResources.Menu_TermbaseImport_Name)
        {
            currentTermbase = tb;
            Icon = PluginResources.Termbase_Import_Icon;
        }
         
        public override void Execute()
        {               
            // NOTE: When used locally from the Studio Editor solution, then we can use directly the MultiTerm Services
            ITermbaseService termbaseService = MultiTermServices.TermbaseService;
            // The import definition comes from the same status object whose labels are passed
            // below.
            IImportDefinition importWizard = currentTermbase.ImportDefinition;               

            // Runs in wizard mode with the source label first and the target label second.
            importWizard.ProcessImport(MtTaskType.mtWizard, currentTermbase.Source.Label, currentTermbase.Target.Label);                
            // The termbase is activated after ProcessImport returns, whatever the wizard's
            // outcome, because no result is checked.
            termbaseService.ActivateTermbase(currentTermbase);

        }
    }
}
