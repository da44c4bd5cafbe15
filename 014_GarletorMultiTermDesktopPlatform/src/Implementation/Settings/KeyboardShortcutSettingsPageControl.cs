/*
 * Keeps edits in two pending sets: _changed maps actions to new shortcuts, and _reset holds
 * actions to restore. The list shows those pending values, while the actions themselves stay
 * untouched. SaveChangedActions applies the resets first, then the changes, and empties both sets.
 * It checks nothing itself, so ValidateInput has to pass first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
	/// <summary>
	/// Lists actions with their shortcuts and lets the user give an action another shortcut by pressing
	/// it in the shortcut box. Changes are kept until <see cref="SaveChangedActions"/>; a shortcut that
	/// another action of the same context already has is refused by <see cref="ValidateInput"/>.
	/// </summary>
	internal class KeyboardShortcutSettingsPageControl : UserControl
	{
		private readonly string _shortcutsName;
		private readonly ActionInfoCollection _allActions;
		private readonly ListView _list = new ListView();
		private readonly TextBox _shortcutBox = new TextBox();
		/// <summary>
		/// An action sits in at most one of _changed and _reset: pressing a key removes it from
		/// _reset, and a reset removes it from _changed. An empty array means the action has no
		/// shortcut.
		/// </summary>
		private readonly Dictionary<IActionInfo, Keys[]> _changed = new Dictionary<IActionInfo, Keys[]>();
		private readonly HashSet<IActionInfo> _reset = new HashSet<IActionInfo>();

		public KeyboardShortcutSettingsPageControl(string shortcutsName, ActionInfoCollection allActions)
		{
			_shortcutsName = shortcutsName;
			_allActions = allActions;

			_list.View = View.Details;
			_list.FullRowSelect = true;
			_list.MultiSelect = false;
			_list.HideSelection = false;
			_list.Dock = DockStyle.Fill;
			_list.Columns.Add(StringResources.KeyboardShortcutSettingsPageControl_ActionHeaderCaption, 300);
			_list.Columns.Add(StringResources.KeyboardShortcutSettingsPageControl_ShortcutHeaderCaption, 200);

			_shortcutBox.Dock = DockStyle.Bottom;
			_shortcutBox.ReadOnly = true;
			_shortcutBox.KeyDown += ShortcutBox_KeyDown;

			Controls.Add(_list);
			Controls.Add(_shortcutBox);
			Name = shortcutsName;
		}

		public void SetAction(IActionInfo actionInfo)
		{
			var item = new ListViewItem(new[] { actionInfo.Name, string.Empty }) { Tag = actionInfo };
			_list.Items.Add(item);
			UpdateItem(item);
		}

		public void SortActions()
		{
			var items = _list.Items.Cast<ListViewItem>()
				.OrderBy(i => i.Text, StringComparer.CurrentCultureIgnoreCase).ToArray();
			_list.Items.Clear();
			_list.Items.AddRange(items);
		}

		/// <summary>
		/// Marks every listed action to go back to its default shortcuts when saved.
		/// </summary>
		public void ResetShortcuts()
		{
			foreach (ListViewItem item in _list.Items)
			{
				var action = (IActionInfo)item.Tag;
				_changed.Remove(action);
				_reset.Add(action);
				UpdateItem(item);
			}
		}

		/// <summary>
		/// False (after telling the user) when a changed shortcut is taken by another action of the same context.
		/// </summary>
		public bool ValidateInput()
		{
			foreach (var change in _changed)
			{
				foreach (Keys key in change.Value.Where(k => k != Keys.None))
				{
					// Others are compared by their pending value where they have one, otherwise by
					// their present Shortcuts. For example, if A is changed to Ctrl+K while B
					// still has Ctrl+K in the same context, A is refused, and the error names B.
					var other = _allActions.FirstOrDefault(a => a != change.Key && SameContext(a, change.Key) && CurrentShortcuts(a).Contains(key));
					if (other != null)
					{
						GlobalServices.MessageService.ShowError(this, string.Format(CultureInfo.CurrentCulture,
							StringResources.KeyboardShortcutSettingsPageControl_ShortcutInUseError, ShortcutText(key), other.Name));
						return false;
					}
				}
			}

			return true;
		}

		public void SaveChangedActions()
		{
			foreach (var action in _reset)
			{
				action.ResetShortcuts();
			}

			foreach (var change in _changed)
			{
				change.Key.Shortcuts = change.Value;
			}

			_reset.Clear();
			_changed.Clear();
		}

		private Keys[] CurrentShortcuts(IActionInfo action)
		{
			Keys[] keys;
			// A pending change wins; otherwise the action's own shortcuts are used, with null read
			// as none.
			return _changed.TryGetValue(action, out keys) ? keys : action.Shortcuts ?? new Keys[0];
		}

		private static bool SameContext(IActionInfo a, IActionInfo b)
		{
			// A null context on either side counts as the same context, so such an action can
			// clash with any other action.
			return a.Context == null || b.Context == null
				|| (a.Context.TargetCommandBarSiteType == b.Context.TargetCommandBarSiteType
				    && a.Context.TargetCommandBarSiteId == b.Context.TargetCommandBarSiteId);
		}

		private void ShortcutBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Every key is consumed, even when no action is selected, so the read-only box never
			// handles it itself.
			e.SuppressKeyPress = true;
			if (_list.SelectedItems.Count == 0)
			{
				return;
			}

			Keys key = e.KeyData;
			// A lone Ctrl, Shift or Alt press is ignored, so holding Ctrl and then pressing K
			// records Control|K when K arrives.
			if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu)
			{
				return;
			}

			var item = _list.SelectedItems[0];
			var action = (IActionInfo)item.Tag;
			_reset.Remove(action);
			// Delete or Backspace clears the shortcut. Any other key replaces all of the action's
			// shortcuts with that one combination, modifiers included.
			_changed[action] = e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back ? new Keys[0] : new[] { key };
			UpdateItem(item);
		}

		private void UpdateItem(ListViewItem item)
		{
			var action = (IActionInfo)item.Tag;
			// Actions waiting for a reset show a blank, because their default shortcuts are only
			// applied on save.
			item.SubItems[1].Text = _reset.Contains(action)
				? string.Empty
				: string.Join(", ", CurrentShortcuts(action).Where(k => k != Keys.None).Select(ShortcutText));
		}

		private static string ShortcutText(Keys key)
		{
			return new KeysConverter().ConvertToString(key);
		}
	}
}
