using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// Edits the auto-text entries of one language at a time, a line an entry; <see cref="AutoTextEntries"/> holds
    /// those of every language (for each, an empty line, the language's line, then a line an entry, each language's
    /// entries sorted). With <see cref="InteractiveAddEntry"/> the list is read-only and entries are added one by one.
    /// </summary>
    public class AutoSuggestAutoTextControl : UserControl
    {
        private readonly Dictionary<string, List<string>> _entries = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
        private readonly TextBox _entriesTextBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Dock = DockStyle.Fill };
        private readonly TextBox _newEntryTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly Button _addButton = new Button { Text = StringResources.AddAutoTextAction, AutoSize = true, Dock = DockStyle.Right };
        private readonly Panel _addPanel = new Panel { Dock = DockStyle.Top, Height = 26, Visible = false };
        private Language _currentLanguage;
        private bool _interactiveAddEntry;

        public AutoSuggestAutoTextControl()
        {
            _addPanel.Controls.Add(_newEntryTextBox);
            _addPanel.Controls.Add(_addButton);
            Controls.Add(_entriesTextBox);
            Controls.Add(_addPanel);
            _addButton.Click += AddButton_Click;
        }

        /// <summary>
        /// The language whose entries are shown.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Language CurrentLanguage
        {
            get => _currentLanguage;
            set
            {
                KeepShownEntries();
                _currentLanguage = value;
                _entriesTextBox.Lines = Key(value) != null && _entries.TryGetValue(Key(value), out var items) ? items.ToArray() : new string[0];
            }
        }

        /// <summary>
        /// The entries of every language; set, the first language with entries is shown unless the one shown has some.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AutoTextEntries
        {
            get
            {
                KeepShownEntries();
                return string.Concat(_entries.Where(entry => entry.Value.Count > 0)
                    .Select(entry => "\n" + entry.Key + "\n" + string.Join("\n", entry.Value)));
            }
            set
            {
                _entries.Clear();
                string language = null;
                foreach (var line in (value ?? string.Empty).Split('\n'))
                {
                    if (line.Length == 0)
                    {
                        language = null;
                    }
                    else if (language == null)
                    {
                        language = line;
                        _entries[language] = new List<string>();
                    }
                    else
                    {
                        _entries[language].Add(line);
                    }
                }
                var shown = Key(_currentLanguage) != null && _entries.ContainsKey(Key(_currentLanguage))
                    ? _currentLanguage
                    : _entries.Keys.Select(key => new Language(key)).FirstOrDefault() ?? _currentLanguage;
                _currentLanguage = null;
                CurrentLanguage = shown;
            }
        }

        /// <summary>
        /// Whether entries are added one at a time (through the box and button above the list) rather than typed in
        /// the list.
        /// </summary>
        [DefaultValue(false)]
        public bool InteractiveAddEntry
        {
            get => _interactiveAddEntry;
            set
            {
                _interactiveAddEntry = value;
                _addPanel.Visible = value;
                _entriesTextBox.ReadOnly = value;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            var entry = _newEntryTextBox.Text.Trim();
            if (entry.Length > 0 && !_entriesTextBox.Lines.Contains(entry))
            {
                _entriesTextBox.Lines = _entriesTextBox.Lines.Concat(new[] { entry }).ToArray();
            }
            _newEntryTextBox.Clear();
        }

        /// <summary>
        /// Keeps the entries shown as the current language's, sorted as auto-text looks them up.
        /// </summary>
        private void KeepShownEntries()
        {
            var key = Key(_currentLanguage);
            if (key == null)
            {
                return;
            }
            var items = _entriesTextBox.Lines.Select(line => line.Trim()).Where(line => line.Length > 0).Distinct().ToList();
            items.Sort();
            _entries[key] = items;
        }

        private static string Key(Language language)
        {
            return language?.IsoAbbreviation;
        }
    }
}
