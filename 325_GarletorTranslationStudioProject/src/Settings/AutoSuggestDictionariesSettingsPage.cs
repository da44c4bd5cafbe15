/*
 * Edits the AutoSuggest dictionary list of one language direction in a list box. The control is
 * built on first request and filled from the direction's dictionaries. Add and remove change only
 * the list box, and Save later brings the direction's collection in line with the paths listed,
 * matching them by file path.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The AutoSuggest dictionaries of a language pair: the user adds dictionary files and removes them; saving puts
	/// the list into the language direction's dictionaries.
	/// </summary>
	public class AutoSuggestDictionariesSettingsPage : AbstractProjectConfigurationSettingsPage
	{
		private TableLayoutPanel _control;
		private ListBox _dictionaries;

		public override object GetControl()
		{
			// Built once, so later calls return the same control; Dispose clears it, and the next
			// call then rebuilds it and reloads from the language direction.
			if (_control == null)
			{
				_dictionaries = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
				var add = new Button { Text = StringResources.AutoSuggestDictionariesSettings_Add, AutoSize = true };
				var remove = new Button { Text = StringResources.AutoSuggestDictionariesSettings_Remove, AutoSize = true };
				add.Click += (sender, e) => AddDictionaries();
				remove.Click += (sender, e) => RemoveSelected();
				var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
				buttons.Controls.AddRange(new Control[] { add, remove });
				_control = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
				_control.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
				_control.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
				_control.Controls.Add(_dictionaries, 0, 0);
				_control.Controls.Add(buttons, 1, 0);
				LoadValues();
			}
			return _control;
		}

		private void LoadValues()
		{
			_dictionaries.Items.Clear();
			_dictionaries.Items.AddRange(LanguageDirection.AutoSuggestDictionaries.Select(dictionary => (object)dictionary.FilePath).ToArray());
		}

		private void AddDictionaries()
		{
			using (var dialog = new OpenFileDialog { Filter = FileTypes.AutoSuggestDictionaryFileFilter, Multiselect = true })
			{
				if (dialog.ShowDialog(_control) != DialogResult.OK)
				{
					return;
				}
				// Paths already listed are skipped by exact string match, so the same file picked
				// twice is not added twice.
				foreach (var fileName in dialog.FileNames.Where(fileName => !_dictionaries.Items.Contains(fileName)))
				{
					_dictionaries.Items.Add(fileName);
				}
			}
		}

		private void RemoveSelected()
		{
			// Copies the selection first, because removing items changes SelectedItems while it is
			// being enumerated.
			foreach (var item in _dictionaries.SelectedItems.Cast<object>().ToList())
			{
				_dictionaries.Items.Remove(item);
			}
		}

		public override bool HasDefaultSettings => false;

		public override void Save()
		{
			// When the page was never shown nothing was edited, so the direction's dictionaries
			// stay as they are.
			if (_control == null)
			{
				return;
			}
			var dictionaries = LanguageDirection.AutoSuggestDictionaries;
			var paths = _dictionaries.Items.Cast<string>().ToList();
			// Removes dictionaries whose path is no longer listed, then adds one for each listed
			// path not yet present. ToList is needed because the collection changes inside the
			// loop.
			foreach (var dictionary in dictionaries.Where(dictionary => !paths.Contains(dictionary.FilePath)).ToList())
			{
				dictionaries.Remove(dictionary);
			}
			foreach (var path in paths.Where(path => dictionaries.All(dictionary => dictionary.FilePath != path)))
			{
				dictionaries.Add(dictionaries.CreateAutoSuggestDictionary(path));
			}
		}

		public override void Dispose()
		{
			_control?.Dispose();
			_control = null;
		}
	}
}
