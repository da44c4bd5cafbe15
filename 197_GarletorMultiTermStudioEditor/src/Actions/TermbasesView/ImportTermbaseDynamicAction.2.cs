/*
 * Offers a menu action that imports into one termbase, held from construction, using the import
 * definition that termbase carries. Execute runs that definition as a direct task with the
 * termbase's source and target labels. It then makes the same termbase the active one in the
 * shared termbase service.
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
	public class ImportTermbaseDynamicAction : AbstractDynamicAction
	{
		private TermbaseStatus currentTermbase = null;

		public ImportTermbaseDynamicAction (TermbaseStatus tb) :
			base (System.Guid.NewGuid ().ToString (), PluginResources.Menu_TermbaseImport_Name)
		{
			currentTermbase = tb;

			// Set Icon for Action window
			Icon = PluginResources.Termbase_Import_Icon;
		}

		public override void Execute ()
		{
			ITermbaseService termbaseService = MultiTermServices.TermbaseService;
			IImportDefinition importDefinition = currentTermbase.ImportDefinition;
			importDefinition.ProcessImport (MtTaskType.mttskDirect,
											currentTermbase.Source.Label, currentTermbase.Target.Label);
			// Activation comes after ProcessImport returns, so the switch to this termbase happens
			// only once the import call has finished.
			termbaseService.ActivateTermbase (currentTermbase);
		}
	}
}
