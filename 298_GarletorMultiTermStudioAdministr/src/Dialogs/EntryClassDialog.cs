/*
 * Edits a copy of a termbase's entry classes. The caller's list and objects are not touched, and
 * the result comes from GetUpdatedClasses. The Add, Rename and Default buttons each change
 * _EntryClasses and then call ShowClasses. ShowClasses rebuilds the list box from _EntryClasses,
 * so list index i always stands for _EntryClasses[i].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// A termbase's entry classes: new classes are added and classes renamed by the name typed, and one is made the
	/// class new entries get. A class added here has no id until the server gives it one.
	/// </summary>
	public class EntryClassDialog : AdministratorDialog
	{
		private readonly List<EntryClassModel> _EntryClasses;
		private readonly ListBox _List;
		private readonly TextBox _Name;

		public EntryClassDialog(List<EntryClassModel> entryClasses)
		{
			// Only Id, Name and IsDefault are copied; Read and Write stay false in the copies.
			_EntryClasses = entryClasses.Select(entryClass => new EntryClassModel { Id = entryClass.Id, Name = entryClass.Name, IsDefault = entryClass.IsDefault }).ToList();
			Text = PluginResources.EntryClassDialog_Title;
			_List = Add(null, new ListBox { IntegralHeight = false, Name = "_List" }, true);
			_Name = Add(PluginResources.EntryClassDialog_Name, new TextBox { Name = "_Name" });
			var buttons = Add(null, new FlowLayoutPanel { AutoSize = true });
			buttons.Controls.Add(Button(PluginResources.EntryClassDialog_ButtonAdd, "_Add", AddClass));
			buttons.Controls.Add(Button(PluginResources.EntryClassDialog_ButtonRename, "_Rename", RenameClass));
			buttons.Controls.Add(Button(PluginResources.EntryClassDialog_Default, "_Default", MakeDefault));
			// Picking a class puts its name in the box. When the selection becomes -1, for example
			// during ShowClasses, the typed text is kept.
			_List.SelectedIndexChanged += (sender, e) => _Name.Text = _List.SelectedIndex >= 0 ? _EntryClasses[_List.SelectedIndex].Name : _Name.Text;
			ShowClasses(-1);
		}

		public List<EntryClassModel> GetUpdatedClasses()
		{
			return _EntryClasses;
		}

		private static Button Button(string text, string name, Action click)
		{
			var button = new Button { Text = text, Name = name, AutoSize = true };
			button.Click += (sender, e) => click();
			return button;
		}

		private bool NameTaken(string name)
		{
			// The check ignores case in the current culture, so "Term" clashes with "term".
			if (_EntryClasses.Any(entryClass => string.Equals(entryClass.Name, name, StringComparison.CurrentCultureIgnoreCase)))
			{
				GlobalServices.MessageService.ShowInformation(this, PluginResources.EntryClassDialog_AddWarning);
				return true;
			}
			return false;
		}

		private void AddClass()
		{
			string name = _Name.Text.Trim();
			if (name.Length == 0 || NameTaken(name)) return;
			// The first class added to an empty list becomes the default. Its Id stays 0 because
			// the server has not assigned one.
			_EntryClasses.Add(new EntryClassModel { Name = name, IsDefault = _EntryClasses.Count == 0 });
			ShowClasses(_EntryClasses.Count - 1);
		}

		private void RenameClass()
		{
			string name = _Name.Text.Trim();
			int index = _List.SelectedIndex;
			// Renaming to the exact same name does nothing. A case-only change such as "term" to
			// "Term" is stopped by NameTaken, because the class matches itself.
			if (index < 0 || name.Length == 0 || name == _EntryClasses[index].Name || NameTaken(name)) return;
			_EntryClasses[index].Name = name;
			ShowClasses(index);
		}

		private void MakeDefault()
		{
			int index = _List.SelectedIndex;
			if (index < 0) return;
			for (int other = 0; other < _EntryClasses.Count; other++)
			{
				// Leaves exactly one default. For example, index 2 of 3 gives false, false, true.
				_EntryClasses[other].IsDefault = other == index;
			}
			ShowClasses(index);
		}

		private void ShowClasses(int selected)
		{
			_List.Items.Clear();
			foreach (EntryClassModel entryClass in _EntryClasses)
			{
				// The "&" mnemonic marker is removed from the button text. A text like "&Default"
				// shows as "Name (Default)".
				_List.Items.Add(entryClass.IsDefault ? entryClass.Name + " (" + PluginResources.EntryClassDialog_Default.Replace("&", "") + ")" : entryClass.Name);
			}
			// Setting the index raises SelectedIndexChanged, which refills the name box. A value
			// of -1 leaves nothing selected.
			_List.SelectedIndex = selected;
		}
	}
}
