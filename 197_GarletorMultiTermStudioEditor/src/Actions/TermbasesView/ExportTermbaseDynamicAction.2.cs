/*
 * Offers a menu action that exports one termbase, held from construction, using the export
 * definition the termbase already carries. Execute runs that definition as a direct task, passing
 * the termbase's source and target labels, and does nothing after the call returns.
 */
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Common.Conditions;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor.Actions.TermbasesView
{
	[Condition(typeof(CanExportTermbaseCondition))]
	public class ExportTermbaseDynamicAction : AbstractDynamicAction
	{
		private TermbaseStatus currentTermbase = null;

		/// <summary>
		/// Each instance gets a new GUID string as its identifier.
		/// </summary>
		public ExportTermbaseDynamicAction (TermbaseStatus tb) :
			base (System.Guid.NewGuid ().ToString (), PluginResources.Menu_TermbaseExport_Name)
		{
			currentTermbase = tb;

			// Set Icon for Action window
			Icon = PluginResources.Termbase_Export_Icon;
		}

		public override void Execute ()
		{
			IExportDefinition exportDefinition = currentTermbase.ExportDefinition;

			exportDefinition.ProcessExport (MtTaskType.mttskDirect,
											currentTermbase.Source.Label, currentTermbase.Target.Label);
		}
	}
}
