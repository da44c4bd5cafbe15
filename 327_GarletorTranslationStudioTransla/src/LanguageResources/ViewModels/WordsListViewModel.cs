/*
 * Edits a list of words as rows while keeping the backing string list in step. WordsList and
 * TextList share indexes, and every edit, add and delete is mirrored into the TextList instance
 * that was assigned. Each row is registered for change events, so text edits re-run duplicate
 * marking and refresh CanFinish. A placeholder row from PlaceholderFactory is checked for
 * duplicates but stays outside WordsList until AddCommand turns it into a real row at the end of
 * both lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class WordsListViewModel : ViewModelBase
    {
        /// <summary>
        /// Row last produced by PlaceholderFactory, used only to include it in duplicate checks.
        /// </summary>
        private WordListViewModel _placeholder;

        public WordsListViewModel()
        {
            WordsList = new ObservableCollection<WordListViewModel>();

            DeleteCommand = new RelayCommand<WordListViewModel>(DeleteWord,
                s => s?.IsPlaceholder == false);
            AddCommand = new RelayCommand<WordListViewModel>(AddWord, CanAddWord);
        }

        public List<string> TextList
        {
            get => Get(() => TextList);
            set
            {
                // On a changed value, old rows lose their handlers, each string becomes a
                // registered row, and duplicates are marked at once. A null list gives no rows.
                if (Set(() => TextList, value))
                {
                    UnRegisterWordPropertyChanged();

                    var words = value?.Select(w => CreateWord(w));

                    WordsList = new ObservableCollection<WordListViewModel>(words ?? Enumerable.Empty<WordListViewModel>());

                    MarkDuplicateWords();
                }
            }
        }

        public ObservableCollection<WordListViewModel> WordsList
        {
            get => Get(() => WordsList);
            set => Set(() => WordsList, value);
        }

        public ICommand AddCommand { get; }

        public ICommand DeleteCommand { get; }

        public bool HasErrors => WordsList.Any(s => s.HasErrors);

        public bool CanFinish
        {
            get => Get(() => CanFinish);
            set => Set(() => CanFinish, value);
        }

        /// <summary>
        /// Whether the grid shows the placeholder row where a new word is typed (set when the user asks to add one).
        /// </summary>
        public bool ShowPlaceholderInGrid
        {
            get => Get(() => ShowPlaceholderInGrid);
            set => Set(() => ShowPlaceholderInGrid, value);
        }

        public Func<object> PlaceholderFactory => () =>
        {
            // A new placeholder replaces the previous one on each call and is registered like any
            // other row.
            _placeholder = CreateWord("");
            _placeholder.IsPlaceholder = true;

            return _placeholder;
        };

        private WordListViewModel CreateWord(string word)
        {
            var item = new WordListViewModel(word);
            RegisterForWordPropertyChanged(item);
            return item;
        }

        private void MarkDuplicateWords()
        {
            IEnumerable<WordListViewModel> enumerable = WordsList;
            if (_placeholder != null)
            {
                enumerable = enumerable?.Prepend(_placeholder);
            }

            enumerable ??= Enumerable.Empty<WordListViewModel>();

            // Groups by exact Text. For example, "foo", "foo", "bar" gives {"foo"}, so both "foo"
            // rows are marked and "bar" is cleared. The placeholder takes part, so typing an
            // existing word into it flags both.
            var duplicatesWords = enumerable
                .GroupBy(w => w.Text).Where(g => g.Count() > 1).Select(g => g.Key).ToHashSet();

            foreach (var word in enumerable)
            {
                word.IsDuplicate = duplicatesWords.Contains(word.Text);
            }
        }

        private void OnWordPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(WordListViewModel.Text))
            {
                MarkDuplicateWords();
                var word = sender as WordListViewModel;
                // The placeholder is not in WordsList, so its index is -1 and TextList is left
                // alone. For real rows, the same index updates the mirrored string.
                var i = WordsList.IndexOf(word);
                if (i != -1)
                {
                    TextList[i] = word.Text;
                }
            }

            // Recomputed after any row property change, not only Text.
            CanFinish = !WordsList.Any(s => s.HasErrors);
        }

        private bool CanAddWord(WordListViewModel word)
        {
            // Adding needs non-empty text that is not the placeholder prompt and a row without
            // validation errors.
            return
                word != null &&
                !string.IsNullOrEmpty(word.Text) &&
                !word.Text.Equals(word.PlaceholderText) &&
                !word.HasErrors;
        }

        private void AddWord(WordListViewModel word)
        {
            word.IsPlaceholder = false;
            // Appended to the end of both lists so their indexes stay aligned.
            WordsList.Add(word);
            TextList.Add(word.Text);
        }

        private void DeleteWord(WordListViewModel word)
        {
            // Unregistered before removal so the row stops driving duplicate checks.
            UnRegisterWordPropertyChanged(word);

            var index = WordsList.IndexOf(word);
            // Removes the string at the deleted row's index so both lists stay aligned.
            if (index != -1)
            {
                WordsList.RemoveAt(index);
                TextList.RemoveAt(index);
            }
            MarkDuplicateWords();

            CanFinish = !WordsList.Any(s => s.HasErrors);
        }

        private void RegisterForWordPropertyChanged(WordListViewModel word)
        {
            word.PropertyChanged += OnWordPropertyChanged;
        }

        private void UnRegisterWordPropertyChanged(WordListViewModel separator)
        {
            separator.PropertyChanged -= OnWordPropertyChanged;
        }

        private void UnRegisterWordPropertyChanged()
        {
            var words = WordsList;

            foreach (var word in words ?? Enumerable.Empty<WordListViewModel>())
            {
                UnRegisterWordPropertyChanged(word);
            }
        }
    }
}
