/*
 * Lists one page's actions with their shortcuts and lets the user edit them without touching the
 * action service until saved. SetAction copies each action's current shortcuts from the service
 * into a local map. Key presses in the read-only box replace the selected action's entry in that
 * map and mark it changed. ValidateInput checks the changed entries against the full action
 * collection. SaveChangedActions writes only the marked actions back and clears the marks, but it
 * does no validation of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	/// <summary>
	/// The keyboard shortcuts page of one action category: a list of actions with their
	/// shortcuts; selecting a row and pressing a key combination in the shortcut box assigns it.
	/// Changes are kept in the page until SaveChangedActions hands them to the action service.
	/// </summary>
	internal class KeyboardShortcutSettingsPageControl : UserControl
	{
		private readonly ActionInfoCollection _allActions;
		private readonly IActionService _actionService;
		private readonly IMessageService _messageService;
		private readonly ListView _list;
		private readonly TextBox _shortcutBox;
		/// <summary>
		/// Working copy keyed by action id, holding only this page's actions; GetShortcuts falls
		/// back to the service for any other id.
		/// </summary>
		private readonly Dictionary<string, Keys[]> _shortcuts = new Dictionary<string, Keys[]>();
		/// <summary>
		/// Ids edited since the last save or reset; only these are validated and saved.
		/// </summary>
		private readonly HashSet<string> _changed = new HashSet<string>();
		private readonly List<IActionInfo> _actions = new List<IActionInfo>();

		public KeyboardShortcutSettingsPageControl(string shortcutsName, ActionInfoCollection allActions,
			IActionService actionService, IMessageService messageService)
		{
			_allActions = allActions;
			_actionService = actionService;
			_messageService = messageService;
			Name = shortcutsName;

			_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
			_list.Columns.Add(StringResources.ResourceManager.GetString("KeyboardShortcuts_Action") ?? "Action", 300);
			_list.Columns.Add(StringResources.ResourceManager.GetString("KeyboardShortcuts_Shortcut") ?? "Shortcut", 200);
			_list.SelectedIndexChanged += (s, e) => _shortcutBox.Text = SelectedAction == null ? string.Empty : FormatShortcuts(SelectedAction.Id);

			_shortcutBox = new TextBox { Dock = DockStyle.Bottom, ReadOnly = true };
			_shortcutBox.KeyDown += ShortcutBox_KeyDown;

			Controls.Add(_list);
			Controls.Add(_shortcutBox);
		}

		private IActionInfo SelectedAction =>
			_list.SelectedItems.Count == 0 ? null : (IActionInfo)_list.SelectedItems[0].Tag;

		public void SetAction(IActionInfo actionInfo)
		{
			_actions.Add(actionInfo);
			// A null result becomes an empty array, so formatting and the Contains check in
			// ValidateInput need no null test.
			_shortcuts[actionInfo.Id] = _actionService.GetShortcuts(actionInfo.Id) ?? new Keys[0];
			var item = new ListViewItem(new[] { actionInfo.Name, FormatShortcuts(actionInfo.Id) }) { Tag = actionInfo };
			_list.Items.Add(item);
		}

		public void SortActions()
		{
			// Item Text is the first column, the action name, so rows end up alphabetical by name
			// in the current culture.
			var sorted = _list.Items.Cast<ListViewItem>().OrderBy(i => i.Text, StringComparer.CurrentCulture).ToArray();
			_list.Items.Clear();
			_list.Items.AddRange(sorted);
		}

		/// <summary>
		/// Gives every action of the page its default shortcuts again.
		/// </summary>
		public void ResetShortcuts()
		{
			foreach (var action in _actions)
			{
				_actionService.ResetShortcuts(action);
				_shortcuts[action.Id] = _actionService.GetShortcuts(action.Id) ?? new Keys[0];
				// A reset action is no longer pending, so a later SaveChangedActions will not
				// overwrite the defaults.
				_changed.Remove(action.Id);
			}

			RefreshItems();
		}

		/// <summary>
		/// False, after telling the user, when one shortcut is given to two actions of any
		/// category.
		/// </summary>
		public bool ValidateInput()
		{
			foreach (var id in _changed)
			{
				foreach (var key in _shortcuts[id])
				{
					// Keys match on full key data, modifiers included. Actions of this page are
					// checked against their unsaved values, and all other actions against the
					// service. The first clash found stops the check.
					var other = _allActions.FirstOrDefault(a => a.Id != id && GetShortcuts(a.Id).Contains(key));
					if (other != null)
					{
						_messageService.ShowError(string.Format("{0}: {1}", new KeysConverter().ConvertToString(key), other.Name));
						return false;
					}
				}
			}

			return true;
		}

		public void SaveChangedActions()
		{
			foreach (var action in _actions.Where(a => _changed.Contains(a.Id)))
			{
				_actionService.UpdateShortcuts(action, _shortcuts[action.Id]);
			}

			_changed.Clear();
		}

		private Keys[] GetShortcuts(string actionId)
		{
			return _shortcuts.TryGetValue(actionId, out var keys) ? keys : (_actionService.GetShortcuts(actionId) ?? new Keys[0]);
		}

		private void ShortcutBox_KeyDown(object sender, KeyEventArgs e)
		{
			var action = SelectedAction;
			// The key is suppressed even when it is ignored, so nothing reaches the box.
			e.SuppressKeyPress = true;
			if (action == null || !action.CanChangeShortcuts)
			{
				return;
			}

			var key = e.KeyData;
			var code = key & Keys.KeyCode;
			// A lone modifier press is skipped, so the combination is taken on the next key.
			// Pressing Ctrl, then S, first sees ControlKey and returns, then stores Control|S.
			if (code == Keys.ControlKey || code == Keys.ShiftKey || code == Keys.Menu)
			{
				return;
			}

			// Delete or Back without modifiers clears the shortcut.
			_shortcuts[action.Id] = key == Keys.Delete || key == Keys.Back ? new Keys[0] : new[] { key };
			_changed.Add(action.Id);
			RefreshItems();
			_shortcutBox.Text = FormatShortcuts(action.Id);
		}

		private void RefreshItems()
		{
			foreach (ListViewItem item in _list.Items)
			{
				// Subitem 1 is the shortcut column added in the constructor.
				item.SubItems[1].Text = FormatShortcuts(((IActionInfo)item.Tag).Id);
			}
		}

		private string FormatShortcuts(string actionId)
		{
			var converter = new KeysConverter();
			// Several shortcuts are joined as "a, b", and an action with none shows an empty
			// string.
			return string.Join(", ", GetShortcuts(actionId).Select(k => converter.ConvertToString(k)));
		}
	}
}
