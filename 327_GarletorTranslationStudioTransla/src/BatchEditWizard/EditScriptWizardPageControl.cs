/*
 * Edits a batch edit script made of a filter and an ordered list of edit actions. Setting
 * TmLanguageDirection fills the filter list and hands the memory's fields to the display infos.
 * The Add menu has one entry per display info, and each listed action is held with its display
 * info in an ActionItem, which gives its summary text and reopens the matching editor. Each read
 * of EditScript builds a new script from the current choices, and setting it refills the actions
 * and picks the matching filter. TmLanguageDirection must be set before EditScript, since the
 * filter match looks through the items it loads.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	/// <summary>
	/// The batch edit script: the filter of the units it edits (one of the language direction's filters, or none)
	/// and its edit actions, in order, added, edited and removed with the edit action dialogs.
	/// </summary>
	internal class EditScriptWizardPageControl : UserControl, IWizardControl
	{
		/// <summary>
		/// Supplies the editor and the summary text for each kind of action; it receives the
		/// memory's fields in the TmLanguageDirection setter.
		/// </summary>
		private readonly AvailableEditActionDisplayInfos _displayInfos = new AvailableEditActionDisplayInfos();
		private readonly ComboBox _filterComboBox;
		private readonly ListBox _actionsListBox;
		private ITranslationMemoryLanguageDirectionManagementObject _tmLanguageDirection;

		public EditScriptWizardPageControl()
		{
			_filterComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top, DisplayMember = nameof(INamedTmFilter.Name) };
			_actionsListBox = new ListBox { Dock = DockStyle.Fill };
			_actionsListBox.DoubleClick += (sender, e) => EditSelectedAction();
			var addMenu = new ContextMenuStrip();
			foreach (IEditActionDisplayInfo displayInfo in _displayInfos.DisplayInfoList)
			{
				// C# scopes the foreach variable per iteration, so each menu entry's lambda opens
				// its own kind of editor.
				addMenu.Items.Add(displayInfo.TypeDisplayName, null, (sender, e) => AddAction(displayInfo));
			}
			var addButton = new Button { Text = StringResources.EditScriptWizardPageControl_Add, AutoSize = true };
			// The menu drops down just under the button, at its left edge.
			addButton.Click += (sender, e) => addMenu.Show(addButton, 0, addButton.Height);
			var editButton = new Button { Text = StringResources.EditScriptWizardPageControl_Edit, AutoSize = true };
			editButton.Click += (sender, e) => EditSelectedAction();
			var removeButton = new Button { Text = StringResources.EditScriptWizardPageControl_Remove, AutoSize = true };
			removeButton.Click += (sender, e) =>
			{
				// SelectedIndex is -1 when nothing is selected, so the guard keeps RemoveAt from
				// getting an invalid index.
				if (_actionsListBox.SelectedIndex >= 0)
				{
					_actionsListBox.Items.RemoveAt(_actionsListBox.SelectedIndex);
				}
			};
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, AutoSize = true };
			buttons.Controls.AddRange(new Control[] { addButton, editButton, removeButton });
			// Docked controls are laid out in reverse order of adding. The controls added last end
			// up on top: the filter label, then the filter box, then the actions label, and below
			// them the list fills the space beside the buttons.
			Controls.Add(_actionsListBox);
			Controls.Add(buttons);
			Controls.Add(new Label { Text = StringResources.EditScriptWizardPageControl_Actions, AutoSize = true, Dock = DockStyle.Top });
			Controls.Add(_filterComboBox);
			Controls.Add(new Label { Text = StringResources.EditScriptWizardPageControl_Filter, AutoSize = true, Dock = DockStyle.Top });
		}

		/// <summary>The language direction edited: its filters are offered, its fields are those the actions change.</summary>
		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection
		{
			get { return _tmLanguageDirection; }
			set
			{
				_tmLanguageDirection = value;
				_displayInfos.SetFields(value.TranslationMemoryManagementObject.TmFields);
				_filterComboBox.Items.Clear();
				_filterComboBox.Items.AddRange(value.AvailableFilters.Cast<object>().ToArray());
				// The first filter is preselected, so the script starts with that filter until
				// EditScript or the user picks another.
				_filterComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The script the control shows: the filter chosen and the actions listed.
		/// </summary>
		public EditScript EditScript
		{
			get
			{
				// A filter without an expression gives the script a null Filter.
				var script = new EditScript { Filter = (_filterComboBox.SelectedItem as INamedTmFilter)?.Expression };
				foreach (ActionItem item in _actionsListBox.Items)
				{
					script.Add(item.Action);
				}
				return script;
			}
			set
			{
				_actionsListBox.Items.Clear();
				foreach (EditAction action in value.Actions)
				{
					_actionsListBox.Items.Add(new ActionItem(_displayInfos.GetDisplayInfo(action), action));
				}
				// The script keeps only an expression, not the named filter, so filters are
				// matched by the text of their expressions. Two null expressions compare equal,
				// and with no match the current choice stays.
				object filter = _filterComboBox.Items.Cast<INamedTmFilter>().FirstOrDefault(f => f.Expression?.ToString() == value.Filter?.ToString());
				if (filter != null)
				{
					_filterComboBox.SelectedItem = filter;
				}
			}
		}

		/// <summary>A script has at least one action, and its filter can be applied.</summary>
		public bool ValidateInput()
		{
			if (_actionsListBox.Items.Count == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.EditScriptWizardPageControl_NoActions);
				return false;
			}
			// Only a chosen filter is checked; the language direction decides whether it can be
			// applied and supplies the message.
			if (_filterComboBox.SelectedItem is INamedTmFilter filter && !_tmLanguageDirection.IsFilterValid(filter, out string invalidMessage))
			{
				GlobalServices.MessageService.ShowError(invalidMessage);
				return false;
			}
			return true;
		}

		private void AddAction(IEditActionDisplayInfo displayInfo)
		{
			// Nothing is added when the editor returns null.
			EditAction action = displayInfo.DisplayEditor(this);
			if (action != null)
			{
				_actionsListBox.Items.Add(new ActionItem(displayInfo, action));
			}
		}

		private void EditSelectedAction()
		{
			if (!(_actionsListBox.SelectedItem is ActionItem item))
			{
				return;
			}
			// The editor changes the action in place and reports whether it was accepted. Putting
			// the same item back at its index makes the list redraw its summary text.
			if (item.DisplayInfo.DisplayEditor(this, item.Action))
			{
				_actionsListBox.Items[_actionsListBox.SelectedIndex] = item;
			}
		}

		/// <summary>
		/// Pairs an action with the display info it came from, so ToString gives the summary line
		/// and editing reopens the same kind of editor.
		/// </summary>
		private class ActionItem
		{
			public ActionItem(IEditActionDisplayInfo displayInfo, EditAction action)
			{
				DisplayInfo = displayInfo;
				Action = action;
			}

			public IEditActionDisplayInfo DisplayInfo { get; }

			public EditAction Action { get; }

			public override string ToString()
			{
				return DisplayInfo.GetDisplaySummaryString(Action);
			}
		}
	}
}
