/*
 * Wraps a keyboard shortcut control as a settings page and forwards reset, validation, save and
 * sorting to it. The constructor builds the control, AddAction feeds actions into it, and Dispose
 * releases it.
 */
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
	public class KeyboardShortcutsGeneralSettingsPage : AbstractSettingsPage
	{
		private KeyboardShortcutSettingsPageControl _control;

		public KeyboardShortcutsGeneralSettingsPage(string shortcutsName, ActionInfoCollection allActions)
		{
			_control = new KeyboardShortcutSettingsPageControl(shortcutsName, allActions);
		}

		public void AddAction(IActionInfo actionInfo)
		{
			_control.SetAction(actionInfo);
		}

		#region ISettingsPage Members

		public override object GetControl()
		{
			return _control;
		}

		public override void ResetToDefaults()
		{
			_control.ResetShortcuts();
		}

		public override bool ValidateInput()
		{
			// The base check runs first, and because && short-circuits, the control is validated
			// only when the base check passes.
			return base.ValidateInput() && _control.ValidateInput();
		}

		public override void Save()
		{
			_control.SaveChangedActions();
		}

		public void SortActions()
		{
			_control.SortActions();
		}

		public override void Dispose()
		{
			// The null check and clearing the field make a second Dispose call do nothing.
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}

		#endregion
	}
}
