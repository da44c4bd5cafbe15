/*
 * Refreshes the active view on request, bound to F5, and stays enabled only while a view is
 * active.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	[Shortcut(Keys.F5)]
	internal class RefreshViewAction : AbstractAction
	{
		private readonly IStudioWindow _studioWindow;

		public RefreshViewAction(IStudioWindow studioWindow)
		{
			_studioWindow = studioWindow;
		}

		protected override void OnInit()
		{
			// Sets the state for whatever view is active at init. The subscription below then
			// updates it on every view change.
			Enabled = _studioWindow.ActiveView != null;
			_studioWindow.ActiveViewChanged += _window_ActiveViewChanged;
		}

		private void _window_ActiveViewChanged(object sender, EventArgs e)
		{
			Enabled = _studioWindow.ActiveView != null;
		}

		/// <summary>
		/// Performs the action
		/// </summary>
		public override void Execute()
		{
			// Assumes an active view exists; Enabled tracks exactly that condition.
			_studioWindow.ActiveView.Refresh();
		}
	}
}
