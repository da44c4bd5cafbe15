/*
 * Builds a WinForms panel that edits one ProviderConfiguration in place. Check boxes write through
 * setter lambdas into the auto-correct and auto-format settings, a button opens the exceptions
 * dialog, and a replace/with row edits the list of auto-correct entries. Each edit changes the
 * configuration's own objects and then raises ConfigurationChanged. After each add or delete, the
 * list view is rebuilt from Settings.AutoCorrectEntries. Selecting a single row copies its pair
 * into the text boxes, so it can be changed and added again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.TranslationStudio.AutoCorrect.Configuration;
using Garletor.TranslationStudio.AutoCorrect.Configuration.Model;

namespace Garletor.TranslationStudio.AutoCorrect.Provider
{
	/// <summary>
	/// Turns the corrections on and off and edits the replace-as-you-type entries of one configuration.
	/// </summary>
	internal class ProviderConfigurationControl : UserControl
	{
		/// <summary>
		/// Held by reference: every edit in this control goes into this configuration's objects,
		/// not into a copy.
		/// </summary>
		private readonly ProviderConfiguration _configuration;
		private readonly TextBox _replaceBox = new TextBox { Width = 150 };
		private readonly TextBox _withBox = new TextBox { Width = 150 };
		/// <summary>
		/// HideSelection is off so the chosen row stays highlighted while focus moves to the text
		/// boxes and buttons.
		/// </summary>
		private readonly ListView _entries = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill, HideSelection = false };

		public event EventHandler ConfigurationChanged;

		public ProviderConfigurationControl(ProviderConfiguration configuration)
		{
			_configuration = configuration;
			// Read once and captured by the check box lambdas below; the getter has already stored
			// this object in the configuration, so their writes land there.
			var settings = Settings;
			// Creates and stores the auto-format settings when the configuration has none, so the
			// quotes check box always has an object to write to.
			var formatSettings = configuration.AutoFormatSettings ??= new AutoFormatSettings();

			var options = new FlowLayoutPanel { Dock = DockStyle.Top, FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
			options.Controls.Add(Option(StringResources.ProviderConfigurationControl_CheckBox_CorectTwoInitialCaps, settings.CorrectTwoInitialCaps, value => settings.CorrectTwoInitialCaps = value));
			options.Controls.Add(Option(StringResources.ProviderConfigurationControl_CheckBox_CorrectSentenceCaps, settings.CorrectSentenceCaps, value => settings.CorrectSentenceCaps = value));
			options.Controls.Add(Option(StringResources.ProviderConfigurationControl_CheckBox_CorrectCapsLock, settings.CorrectCapsLock, value => settings.CorrectCapsLock = value));
			var exceptions = new Button { Text = StringResources.ProviderConfigurationControl_CheckBox_Exceptions, AutoSize = true };
			exceptions.Click += (sender, e) => EditExceptions();
			options.Controls.Add(exceptions);
			options.Controls.Add(Option(StringResources.ProviderConfigurationControl_CheckBox_ReplaceQuotes, formatSettings.ReplaceQuotes, value => formatSettings.ReplaceQuotes = value));
			options.Controls.Add(Option(StringResources.ProviderConfigurationControl_CheckBox_ReplaceEmojis, settings.ReplaceEmoji, value => settings.ReplaceEmoji = value));
			options.Controls.Add(Option(StringResources.ReplaceTextAsYouType_Text, settings.ReplaceTextAsYouType, value => settings.ReplaceTextAsYouType = value));

			var add = new Button { Text = StringResources.ReplaceTextAsYouTypeControl_Button_Add, AutoSize = true };
			add.Click += (sender, e) => AddEntry();
			var delete = new Button { Text = StringResources.ReplaceTextAsYouTypeControl_Button_Delete, AutoSize = true };
			delete.Click += (sender, e) => DeleteEntry();
			var entryRow = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			entryRow.Controls.Add(new Label { Text = StringResources.ReplaceTextAsYouTypeControl_Label_Replace, AutoSize = true });
			entryRow.Controls.Add(_replaceBox);
			entryRow.Controls.Add(new Label { Text = StringResources.ReplaceTextAsYouTypeControl_Label_With, AutoSize = true });
			entryRow.Controls.Add(_withBox);
			entryRow.Controls.Add(add);
			entryRow.Controls.Add(delete);

			_entries.Columns.Add(StringResources.ReplaceTextAsYouTypeControl_Label_Replace, 150);
			_entries.Columns.Add(StringResources.ReplaceTextAsYouTypeControl_Label_With, 250);
			// Only a single selected row fills the boxes; deselecting or selecting several rows
			// leaves their text unchanged.
			_entries.SelectedIndexChanged += (sender, e) =>
			{
				if (_entries.SelectedItems.Count == 1)
				{
					_replaceBox.Text = _entries.SelectedItems[0].Text;
					_withBox.Text = _entries.SelectedItems[0].SubItems[1].Text;
				}
			};
			FillEntries();

			// The filling list is added first, and WinForms docks controls in reverse order. The
			// options panel and the entry row therefore take the top, and the list gets the space
			// left below them.
			Controls.Add(_entries);
			Controls.Add(entryRow);
			Controls.Add(options);
		}

		private AutoCorrectSettings Settings
		{
			get
			{
				// Each read replaces any null settings object or list with an empty one. Callers
				// can then add to or remove from the lists without null checks, even on a freshly
				// loaded configuration.
				var settings = _configuration.AutoCorrectSettings ??= new AutoCorrectSettings();
				settings.AutoCorrectEntries ??= new System.Collections.Generic.List<AutoCorrectEntry>();
				settings.TwoInitialCapsExceptions ??= new System.Collections.Generic.List<string>();
				settings.SentenceCapsExceptions ??= new System.Collections.Generic.List<string>();
				settings.OtherExceptions ??= new System.Collections.Generic.List<string>();
				return settings;
			}
		}

		/// <summary>
		/// CheckedChanged fires only when the state actually changes. Setting Checked in the
		/// initializer happens before the handler is attached, so building the panel raises no
		/// event.
		/// </summary>
		private CheckBox Option(string text, bool value, Action<bool> set)
		{
			var checkBox = new CheckBox { Text = text, Checked = value, AutoSize = true };
			checkBox.CheckedChanged += (sender, e) =>
			{
				set(checkBox.Checked);
				OnConfigurationChanged();
			};
			return checkBox;
		}

		/// <summary>
		/// Rebuilds every row in list order: the item text is the entry's Source and its second
		/// column is the Target. DeleteEntry and the selection handler read these back.
		/// </summary>
		private void FillEntries()
		{
			_entries.Items.Clear();
			foreach (var entry in Settings.AutoCorrectEntries)
			{
				_entries.Items.Add(new ListViewItem(new[] { entry.Source, entry.Target }));
			}
		}

		/// <summary>
		/// A new source word is added; an existing one gets the new replacement, after the user agrees that its
		/// exceptions go.
		/// </summary>
		private void AddEntry()
		{
			// Only the source is trimmed; a blank or whitespace-only source adds nothing, while
			// the replacement is taken as typed and may be empty.
			string source = _replaceBox.Text.Trim();
			if (source.Length == 0)
			{
				return;
			}
			var entries = Settings.AutoCorrectEntries;
			// The match is ordinal and case-sensitive, so "Teh" and "teh" are separate entries.
			var existing = entries.FirstOrDefault(entry => entry.Source == source);
			if (existing != null)
			{
				var answer = MessageBox.Show(this, string.Format(StringResources.AutoCorrectEntriesControl_Question_AutoCorrectEntryExists, source),
					StringResources.AutoCorrect_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				// Answering No leaves the entry and the exceptions as they were, and raises no
				// event.
				if (answer != DialogResult.Yes)
				{
					return;
				}
				existing.Target = _withBox.Text;
				// The lower-cased source (current culture) is dropped from OtherExceptions;
				// List.Remove takes out only its first occurrence.
				Settings.OtherExceptions.Remove(source.ToLower());
			}
			else
			{
				entries.Add(new AutoCorrectEntry { Source = source, Target = _withBox.Text });
			}
			FillEntries();
			OnConfigurationChanged();
		}

		private void DeleteEntry()
		{
			if (_entries.SelectedItems.Count == 0)
			{
				return;
			}
			// With several rows selected, only the first one's source is used. RemoveAll then
			// drops every entry with that exact source.
			string source = _entries.SelectedItems[0].Text;
			Settings.AutoCorrectEntries.RemoveAll(entry => entry.Source == source);
			FillEntries();
			OnConfigurationChanged();
		}

		private void EditExceptions()
		{
			// The dialog receives the same settings object; only an OK result raises
			// ConfigurationChanged.
			using (var form = new AutoCorrectExceptionsForm(Settings))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					OnConfigurationChanged();
				}
			}
		}

		private void OnConfigurationChanged()
		{
			// With no subscriber, nothing happens.
			ConfigurationChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
