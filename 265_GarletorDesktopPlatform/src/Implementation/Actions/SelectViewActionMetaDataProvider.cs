/*
 * Builds window-level command bar actions. The metadata provider turns each registered view into a
 * dynamic action entry, and two actions switch the application between normal and secure mode by
 * restarting it. Each switch action is shown only when it leads away from the current mode and is
 * enabled only when secure mode is available. Before restarting, it moves to another view so it
 * can restore the old view if the restart does not happen.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	class SelectViewActionMetaDataProvider : IDynamicActionMetaDataProvider
	{
		private readonly IViewRegistryOperator _viewRegistryOperator;

		public SelectViewActionMetaDataProvider(IViewRegistryOperator viewRegistryOperator)
		{
			_viewRegistryOperator = viewRegistryOperator;
		}

		public IEnumerable<IDynamicActionMetaData> GetMetaData()
		{
			var views = _viewRegistryOperator.GetViews();
			var metaData = new List<IDynamicActionMetaData>();
			foreach (var view in views)
			{
				// Each view's id, name and description become the action's own, under the Window
				// category.
				var attr = new DynamicActionAttribute(
					view.Id,
					view.Name,
					view.Description,
					PluginTargetCommandBarSiteType.Window) { Category = StringResources.Category_Window };

				var md = new DynamicActionMetaData(attr);
				// A view whose shortcut is Keys.None gets no default shortcuts.
				if (view.Shortcut != System.Windows.Forms.Keys.None)
				{
					md.DefaultShortcuts = new[] { view.Shortcut };
				}

				metaData.Add(md);
			}
			return metaData;
		}
	}

	[Action(Id = "SwitchToNormalModeAction",
		Name = "SwitchToNormalModeAction_Name",
		Description = "SwitchToNormalModeAction_Name",
		Icon = "SwitchToNormalModeAction_Icon",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
		Category = "Category_Window")]
	internal class SwitchToNormalModeAction : AbstractAction
	{
		private readonly IStudio _studio;

		public SwitchToNormalModeAction(IStudio studio)
		{
			_studio = studio;
		}

		protected override void OnInit()
		{
			Available = _studio.IsSecureMode;
			Enabled = _studio.SecureModeAvailable;
		}

		public override void Execute()
		{
			var currentActiveView = _studio.ActiveWindow.ActiveView;
			// Requires at least two views, since it switches to the second one in the window's
			// view collection before restarting.
			_studio.ActiveWindow.ActiveView = _studio.ActiveWindow.Views.Values.ToArray()[1];
			if(!_studio.Restart(null))
			{
				//Normal mode was aborted so set this back
				_studio.ActiveWindow.ActiveView = currentActiveView;
			}
		}
	}

	[Action(Id = "SwitchToSecureModeAction",
		Name = "SwitchToSecureModeAction_Name",
		Description = "SwitchToSecureModeAction_Name",
		Icon = "SwitchToSecureModeAction_Icon",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
		Category = "Category_Window")]
	internal class SwitchToSecureModeAction : AbstractAction
	{
		private readonly IStudio _studio;

		public SwitchToSecureModeAction(IStudio studio)
		{
			_studio = studio;
		}

		protected override void OnInit()
		{
			Available = !_studio.IsSecureMode;
			Enabled = _studio.SecureModeAvailable;
		}

		public override void Execute()
		{
			var currentActiveView = _studio.ActiveWindow.ActiveView;
			_studio.ActiveWindow.ActiveView = _studio.ActiveWindow.Views.Values.ToArray()[1];
			// This restart differs from the normal-mode one only by passing the /secure argument.
			if (!_studio.Restart(new[] { "/secure" }))
			{
				//Secure mode was aborted so set this back
				_studio.ActiveWindow.ActiveView = currentActiveView;
			}
		}
	}
}
