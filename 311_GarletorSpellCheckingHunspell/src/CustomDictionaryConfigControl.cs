/*
 * Settings page for the custom word lists: a language drop-down whose first entry stands for all
 * languages, the lists of the chosen language, and the words of the chosen list. Setup must run
 * first; it loads the configuration and selects the first language, and from then on a language
 * change refills the lists, which refills the words. Lists are read from disk on first use and
 * edited in memory; _configChanged and _changedDictionaries record what SaveConfigurationChanges
 * and SaveDictionaryContentChanges later write. Load and input errors go to the message service
 * rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Platform.Interfaces.UI;
using Garletor.SpellChecking.Api;

namespace Garletor.SpellChecking.Hunspell
{
    /// <summary>
    /// The settings page of the custom word lists: for each language (or all languages) the lists that apply,
    /// which of them takes new words, and the words of the selected list. Nothing is written until the extension
    /// saves the configuration and the changed lists.
    /// </summary>
    internal class CustomDictionaryConfigControl : UserControl, ICustomDictionaryConfigControl
    {
        private readonly IUIMessageService _messageService;
        /// <summary>
        /// A drop-down list, so only the languages Setup added can be picked.
        /// </summary>
        private readonly ComboBox _languages = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ListBox _dictionaries = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ListBox _words = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Sorted = true };
        private readonly TextBox _wordBox = new TextBox { Dock = DockStyle.Top };
        /// <summary>
        /// Lists read so far, by file name root ignoring case; a failed read is not stored, so the
        /// next selection tries the file again.
        /// </summary>
        private readonly Dictionary<string, CustomDictionary> _loadedDictionaries = new Dictionary<string, CustomDictionary>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Roots whose words were edited since the last SaveDictionaryContentChanges.
        /// </summary>
        private readonly HashSet<string> _changedDictionaries = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private CustomDictionariesConfigInfo _config;
        private string _customDirectory;
        /// <summary>
        /// Set by adding, removing or making default a list; cleared once the configuration is
        /// written.
        /// </summary>
        private bool _configChanged;

        public CustomDictionaryConfigControl(IUIMessageService messageService)
        {
            _messageService = messageService;

            var dictionaryButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dictionaryButtons.Controls.Add(Button("New...", (s, e) => NewDictionary()));
            dictionaryButtons.Controls.Add(Button("Add...", (s, e) => AddDictionary()));
            dictionaryButtons.Controls.Add(Button("Remove", (s, e) => RemoveDictionary()));
            dictionaryButtons.Controls.Add(Button("Default", (s, e) => SetDefaultDictionary()));
            var dictionaryPanel = new Panel { Dock = DockStyle.Left, Width = 260 };
            // The Fill list is added before the Bottom and Top controls because WinForms docks the
            // last added control first, so the list gets only the space they leave.
            dictionaryPanel.Controls.Add(_dictionaries);
            dictionaryPanel.Controls.Add(dictionaryButtons);
            dictionaryPanel.Controls.Add(_languages);

            var wordButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            wordButtons.Controls.Add(Button("Add", (s, e) => AddWord()));
            wordButtons.Controls.Add(Button("Delete", (s, e) => DeleteWord()));
            wordButtons.Controls.Add(Button("Delete All", (s, e) => DeleteAllWords()));
            var wordPanel = new Panel { Dock = DockStyle.Fill };
            wordPanel.Controls.Add(_words);
            wordPanel.Controls.Add(wordButtons);
            wordPanel.Controls.Add(_wordBox);

            // Same rule: the Left panel is docked first and the word panel fills the rest.
            Controls.Add(wordPanel);
            Controls.Add(dictionaryPanel);

            _languages.SelectedIndexChanged += (s, e) => FillDictionaries();
            _dictionaries.SelectedIndexChanged += (s, e) => FillWords();
        }

        public Control ConfigControl => this;

        public void Setup(Stream configStream, string customDirectory, IList<string> supportedLanguages)
        {
            _customDirectory = customDirectory;
            // Loaded before any language entry is built, because LanguageInfo looks each language
            // up in it and adds the missing ones.
            _config = CustomDictionariesConfigInfo.LoadConfig(configStream);
            // The all-languages entry (iso code null) comes first, so index 0 below selects it.
            _languages.Items.Add(LanguageInfo(null));
            foreach (string isoCode in supportedLanguages)
            {
                _languages.Items.Add(LanguageInfo(isoCode));
            }
            _languages.DisplayMember = nameof(CustomDictionaryLanguageInfo.IsoCode);
            // The all-languages entry has no iso code to show, so its text comes from the
            // resources.
            _languages.Format += (s, e) => e.Value = ((CustomDictionaryLanguageInfo)e.ListItem).IsAllLanguages
                ? StringResources.ConfigControl_AllLanguages : ((CustomDictionaryLanguageInfo)e.ListItem).IsoCode;
            // Changing the index from -1 raises SelectedIndexChanged, which fills the lists and
            // words.
            _languages.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the configuration when it changed; tells whether it did.
        /// </summary>
        public bool SaveConfigurationChanges(string configPath)
        {
            if (!_configChanged)
            {
                return false;
            }
            // LanguageInfo gives every shown language an entry even when it has no lists; those
            // empty entries are dropped before writing.
            _config.Languages.RemoveAll(language => language.CustomDictionaryList.Count == 0);
            // FileMode.Create replaces any existing file.
            using (var stream = new FileStream(configPath, FileMode.Create, FileAccess.Write))
            {
                CustomDictionariesConfigInfo.SaveConfig(stream, _config);
            }
            _configChanged = false;
            return true;
        }

        /// <summary>
        /// Writes the word lists whose words changed; returns their file name roots, or null when none did.
        /// </summary>
        public IList<string> SaveDictionaryContentChanges()
        {
            if (_changedDictionaries.Count == 0)
            {
                // Null, not an empty list, tells the caller nothing was written.
                return null;
            }
            foreach (string fileNameRoot in _changedDictionaries)
            {
                _loadedDictionaries[fileNameRoot].Save();
            }
            // A copy is returned because the set itself is cleared next.
            var changed = _changedDictionaries.ToList();
            _changedDictionaries.Clear();
            return changed;
        }

        private static Button Button(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private CustomDictionaryLanguageInfo LanguageInfo(string isoCode)
        {
            // The lookup uses probe.IsoCode, the value as the property holds it, rather than the
            // raw argument. A language with no entry gets the probe added to the configuration, so
            // every shown language has a list to edit.
            var probe = new CustomDictionaryLanguageInfo { IsoCode = isoCode };
            var languageInfo = _config.Languages.FirstOrDefault(language => language.IsoCode == probe.IsoCode);
            if (languageInfo == null)
            {
                languageInfo = probe;
                _config.Languages.Add(languageInfo);
            }
            return languageInfo;
        }

        private CustomDictionaryLanguageInfo SelectedLanguage => (CustomDictionaryLanguageInfo)_languages.SelectedItem;

        private CustomDictionaryInfo SelectedDictionary => _dictionaries.SelectedItem as CustomDictionaryInfo;

        private void FillDictionaries()
        {
            _dictionaries.Items.Clear();
            // Removed before it is added so the handler stays attached once, however often the
            // lists are refilled; removing a handler that is not attached does nothing.
            _dictionaries.Format -= FormatDictionary;
            _dictionaries.Format += FormatDictionary;
            foreach (CustomDictionaryInfo info in SelectedLanguage.CustomDictionaryList)
            {
                _dictionaries.Items.Add(info);
            }
            if (_dictionaries.Items.Count > 0)
            {
                _dictionaries.SelectedIndex = 0;
            }
            // Called directly so the words follow even when no selection event fires, as for a
            // language without lists, where they are cleared.
            FillWords();
        }

        private static void FormatDictionary(object sender, ListControlConvertEventArgs e)
        {
            var info = (CustomDictionaryInfo)e.ListItem;
            // The default list is marked with a trailing " *".
            e.Value = info.FileNameRoot + (info.IsDefault ? " *" : string.Empty);
        }

        private void FillWords()
        {
            _words.Items.Clear();
            // Stays empty when nothing is selected or the list could not be read.
            CustomDictionary dictionary = SelectedDictionary == null ? null : GetDictionary(SelectedDictionary.FileNameRoot);
            if (dictionary != null)
            {
                _words.Items.AddRange(dictionary.Words.Cast<object>().ToArray());
            }
        }

        private CustomDictionary GetDictionary(string fileNameRoot)
        {
            if (!_loadedDictionaries.TryGetValue(fileNameRoot, out CustomDictionary dictionary))
            {
                try
                {
                    // IOException covers a missing file from Load; InvalidOperationException comes
                    // from GetFilePath when the root makes no valid path. Either is shown and null
                    // returned.
                    dictionary = CustomDictionary.Load(CustomDictionary.GetFilePath(_customDirectory, fileNameRoot));
                }
                catch (Exception e) when (e is IOException || e is InvalidOperationException)
                {
                    _messageService.ShowError(e.Message, StringResources.ConfigControl_ErrorCaption);
                    return null;
                }
                _loadedDictionaries.Add(fileNameRoot, dictionary);
            }
            return dictionary;
        }

        private void NewDictionary()
        {
            using (var dialog = new SaveFileDialog { Title = StringResources.NewDictionaryFileDialog_Title, Filter = StringResources.NewDictionaryFileDialog_DictionaryFileFilter, InitialDirectory = _customDirectory })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fileNameRoot = FileNameRoot(dialog.FileName);
                    // Overwrite is true, so an existing file of that name is replaced by an empty
                    // list at once, unlike other edits, which wait for the save methods.
                    CustomDictionary.CreateNewCustomDictionary(_customDirectory, fileNameRoot, true);
                    AddToLanguage(fileNameRoot);
                }
            }
        }

        private void AddDictionary()
        {
            using (var dialog = new OpenFileDialog { Title = StringResources.AddDictionaryFileDialog_Title, Filter = StringResources.NewDictionaryFileDialog_DictionaryFileFilter, InitialDirectory = _customDirectory })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                if (!string.Equals(Path.GetExtension(dialog.FileName), CustomDictionary.FileExtension, StringComparison.OrdinalIgnoreCase))
                {
                    _messageService.ShowError(string.Format(StringResources.ConfigControl_Error_WrongDictFileExtension, dialog.FileName), StringResources.ConfigControl_ErrorCaption);
                    return;
                }
                string fileNameRoot = FileNameRoot(dialog.FileName);
                // A list may appear only once per language, compared by root ignoring case.
                if (SelectedLanguage.CustomDictionaryList.Any(info => string.Equals(info.FileNameRoot, fileNameRoot, StringComparison.OrdinalIgnoreCase)))
                {
                    _messageService.ShowError(string.Format(StringResources.ConfigControl_Error_DictFileAlreadyAdded, dialog.FileName), StringResources.ConfigControl_ErrorCaption);
                    return;
                }
                try
                {
                    // Loaded only to check the count line against the words; the result is dropped
                    // and the list is read again when selected.
                    CustomDictionary.Load(dialog.FileName);
                }
                catch (InvalidDataException)
                {
                    _messageService.ShowError(string.Format(StringResources.ConfigControl_Error_CannotAddInvalidFormat, dialog.FileName), StringResources.ConfigControl_ErrorCaption);
                    return;
                }
                AddToLanguage(fileNameRoot);
            }
        }

        /// <summary>
        /// A file in the custom directory is known by its name, any other by its path, without ".dic".
        /// </summary>
        private string FileNameRoot(string filePath)
        {
            // With the custom directory C:\Dicts\, C:\Dicts\med.dic gives "med" and
            // D:\Other\med.dic gives "D:\Other\med"; GetFilePath then combines the rooted second
            // root back into D:\Other\med.dic. TrimEnd lets C:\Dicts and C:\Dicts\ compare equal.
            string withoutExtension = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
            return string.Equals(Path.GetDirectoryName(filePath)?.TrimEnd(Path.DirectorySeparatorChar), _customDirectory.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase)
                ? Path.GetFileName(withoutExtension)
                : withoutExtension;
        }

        private void AddToLanguage(string fileNameRoot)
        {
            // The first list added to a language becomes its default.
            var info = new CustomDictionaryInfo { FileNameRoot = fileNameRoot, IsDefault = SelectedLanguage.CustomDictionaryList.Count == 0 };
            info.Initialise(SelectedLanguage);
            SelectedLanguage.CustomDictionaryList.Add(info);
            _configChanged = true;
            FillDictionaries();
        }

        private void RemoveDictionary()
        {
            if (SelectedDictionary != null)
            {
                // Only the configuration entry goes; the file stays on disk.
                SelectedLanguage.CustomDictionaryList.Remove(SelectedDictionary);
                _configChanged = true;
                FillDictionaries();
            }
        }

        private void SetDefaultDictionary()
        {
            if (SelectedDictionary != null)
            {
                foreach (CustomDictionaryInfo info in SelectedLanguage.CustomDictionaryList)
                {
                    // Exactly one list of the language is left as default, compared by reference.
                    info.IsDefault = info == SelectedDictionary;
                }
                _configChanged = true;
                _dictionaries.Refresh();
            }
        }

        private void AddWord()
        {
            string word = _wordBox.Text.Trim();
            CustomDictionary dictionary = SelectedDictionary == null ? null : GetDictionary(SelectedDictionary.FileNameRoot);
            if (dictionary == null)
            {
                // Nothing happens when no list is selected or it could not be read; that failure
                // was already shown.
                return;
            }
            if (word.Length == 0)
            {
                _messageService.ShowError(StringResources.CustomDictionaryContentEditor_EntryCannotBeEmpty);
            }
            else if (word.Any(char.IsWhiteSpace))
            {
                // Inner white space is refused, since the file holds one word a line; outer space
                // was trimmed above.
                _messageService.ShowError(StringResources.CustomDictionaryContentEditor_EntryMustBeOneWord);
            }
            else if (!dictionary.Words.Add(word))
            {
                // The set compares ordinally, so only an exact repeat is refused; "Word" and
                // "word" are both kept.
                _messageService.ShowError(StringResources.CustomDictionaryContentEditor_DuplicateWord);
            }
            else
            {
                _changedDictionaries.Add(SelectedDictionary.FileNameRoot);
                _wordBox.Clear();
                FillWords();
            }
        }

        private void DeleteWord()
        {
            if (SelectedDictionary != null && _words.SelectedItem is string word)
            {
                GetDictionary(SelectedDictionary.FileNameRoot).Words.Remove(word);
                _changedDictionaries.Add(SelectedDictionary.FileNameRoot);
                FillWords();
            }
        }

        private void DeleteAllWords()
        {
            // Only a confirmed OK clears the words.
            if (SelectedDictionary == null
                || _messageService.ShowOkCancelWarning(StringResources.CustomDictionaryContentEditor_DeleteAllConfirm, StringResources.SpellCheckerDialogTitle) != Buttons.OK)
            {
                return;
            }
            // The cleared list is saved later as a count of 0 and no words.
            GetDictionary(SelectedDictionary.FileNameRoot)?.Words.Clear();
            _changedDictionaries.Add(SelectedDictionary.FileNameRoot);
            FillWords();
        }
    }
}
