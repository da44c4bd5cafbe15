/*
 * Backs the word list settings page: it holds editable pairs of wrong and correct forms with check
 * options, and moves them to and from a WordListSettings object through ReadValues and SaveValues.
 * Every item it creates is hooked to OnItemPropertyChanged, so editing a wrong form re-marks
 * duplicates across the list and the current placeholder row. PlaceholderFactory produces the
 * placeholder row, the user fills it in, and the add command moves it into the list once
 * CanAddItem accepts it.
 */
using Garletor.Platform.UI.Behaviors.DataGridPlaceholder;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Settings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;

namespace Garletor.Verification.QAChecker.SettingsUI.WordList
{
    public class WordListViewModel : QAVerificationSettingsViewModel<WordListSettings>, IPlaceholderItems, IQAVerificationView
    {
        /// <summary>
        /// Latest row handed out by PlaceholderFactory; included in duplicate marking although it
        /// is not in WrongWordList.
        /// </summary>
        private WrongWordItem _placeholder;

        public WordListViewModel(
            WordListSettings wordListSettings,
            IVerificationSettingsPageStrategy verificationStrategy,
            IProject project) : base(wordListSettings, verificationStrategy, project)
        {
            WrongWordList = new ObservableCollection<WrongWordItem>();
            ClearItemsCommand = new RelayCommand(ExecuteClearItems);
            // The can-execute test is false for null as well as for the placeholder, since null
            // compared with false gives false.
            DeleteItemCommand = new RelayCommand<WrongWordItem>(
                ExecuteDeleteItem,
                i => i?.IsPlaceholder == false); // don't allow to delete placeholder

            AddItemCommand = new RelayCommand<WrongWordItem>(
                ExecuteAddItem,
                CanAddItem);
        }

        public ListCollectionView WrongWordsCollectionView
        {
            get => Get<ListCollectionView>();
            set => Set(value);
        }

        /// <summary>
        /// Returns whatever collection WrongWordList holds at the time of the call; ReadValues
        /// refills that same instance rather than replacing it.
        /// </summary>
        public INotifyCollectionChanged ItemsWithPlaceholder => WrongWordList;

        public bool CheckIgnoreCase
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool CheckSearchFullWordsOnly
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool CheckWordList
        {
            get => Get<bool>();
            set => Set(value);
        }

        public int SelectedSeverityCheckWordList
        {
            get => Get<int>();
            set => Set(value);
        }

        public ObservableCollection<WrongWordItem> WrongWordList
        {
            get => Get<ObservableCollection<WrongWordItem>>();
            set => Set(value);
        }

        #region Commands
        public ICommand ClearItemsCommand { get; }
        public ICommand DeleteItemCommand { get; }
        public ICommand AddItemCommand { get; }

        /// <summary>
        /// Each call creates a new placeholder item with empty forms, already hooked for duplicate
        /// marking, and remembers it in the field.
        /// </summary>
        public Func<object> PlaceholderFactory => () =>
        {
            _placeholder = CreateWrongWordItem(string.Empty, string.Empty, true);
            return _placeholder;
        };

        #endregion
        #region Methods

        // save state to control settings.
        internal override void SaveValues()
        {
            ControlSettings.CheckWordList = CheckWordList;
            ControlSettings.WordListIgnoreCase = CheckIgnoreCase;
            ControlSettings.WordListWholeWord = CheckSearchFullWordsOnly;
            ControlSettings.CheckWordListSeverity = SelectedSeverityCheckWordList;

            // Builds a new settings list from the rows in their order; the placeholder is not in
            // WrongWordList and so is not saved.
            ControlSettings.WrongWordPairs = new CustomObservableList<WrongWordDef>(
                            WrongWordList.Select(wp => new WrongWordDef(wp.WrongForm, wp.CorrectForm)));
        }

        // get state from control settings
        internal override void ReadValues()
        {
            CheckWordList = ControlSettings.CheckWordList;
            CheckIgnoreCase = ControlSettings.WordListIgnoreCase;
            CheckSearchFullWordsOnly = ControlSettings.WordListWholeWord;
            SelectedSeverityCheckWordList = ControlSettings.CheckWordListSeverity;
            // Without stored pairs the list ends up empty rather than null.
            var wordPairsList = new ObservableCollection<WrongWordItem>();
            if (ControlSettings.WrongWordPairs != null)
            {
                wordPairsList = new ObservableCollection<WrongWordItem>(
                    ControlSettings.WrongWordPairs.Select(wp =>
                        CreateWrongWordItem(wp.WrongWord, wp.CorrectWord)));
            }

            // The collection is cleared and refilled in place, so bindings to WrongWordList and
            // ItemsWithPlaceholder keep the same instance.
            WrongWordList.Clear();
            foreach (var wp in wordPairsList)
            {
                WrongWordList.Add(wp);
            }

            // The default view is fetched after the list is filled; the cast expects it to be a
            // ListCollectionView.
            WrongWordsCollectionView = (ListCollectionView)CollectionViewSource.GetDefaultView(WrongWordList);
        }

        private WrongWordItem CreateWrongWordItem(
            string wrongForm,
            string correctForm,
            bool isPlaceholder = false)
        {
            var item = new WrongWordItem
            {
                WrongForm = wrongForm,
                CorrectForm = correctForm,
                IsPlaceholder = isPlaceholder
            };
            RegisterItemPropertyChanged(item);
            return item;
        }

        private void RegisterItemPropertyChanged(WrongWordItem item)
        {
            item.PropertyChanged += OnItemPropertyChanged;
        }

        private void OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a changed wrong form can make or clear a duplicate. Marking a duplicate
            // revalidates it, which raises HasErrors again; reacting to that would recurse.
            if (e.PropertyName == nameof(WrongWordItem.WrongForm))
            {
                MarkDuplicates();
            }
        }

        private void MarkDuplicates()
        {
            IEnumerable<WrongWordItem> words = WrongWordList;
            if (_placeholder != null)
            {
                words = words?.Append(_placeholder);
            }

            words ??= Enumerable.Empty<WrongWordItem>();

            // Items are grouped by exact wrong form, and every member of a group larger than one
            // is a duplicate; for the forms a, b, a, both a items get IsDuplicated true and b gets
            // false.
            var duplicateWords = words.GroupBy(s => s.WrongForm)
                .Where(g => g.Count() > 1)
                .SelectMany(g => g);

            foreach (var item in words)
            {
                // IsDuplicated is assigned for every item, which revalidates each one even when
                // its flag does not change.
                item.IsDuplicated = duplicateWords.Any(s => s == item);
            }
        }

        #region Command handlers

        private void ExecuteClearItems()
        {
            WrongWordList.Clear();
        }

        private void ExecuteDeleteItem(WrongWordItem item)
        {
            WrongWordList.Remove(item);
        }

        private void ExecuteAddItem(WrongWordItem item)
        {
            // Clearing the flag runs validation through the IsPlaceholder setter, so empty forms
            // now count as errors.
            item.IsPlaceholder = false; // remove placeholder state
            WrongWordList.Add(item);
        }

        private bool CanAddItem(WrongWordItem item)
        {
            // Both forms must be non-empty and differ from the watermark text, and the item must
            // have no errors; a wrong form teh with an empty correct form is refused.
            return !string.IsNullOrEmpty(item.WrongForm) &&
                   item.WrongForm != item.PlaceholderText &&
                   !string.IsNullOrEmpty(item.CorrectForm) &&
                   item.CorrectForm != item.PlaceholderText &&
                   !item.HasErrors;
        }
        #endregion
        #endregion
    }

    public class WordListViewModelDesignTime : WordListViewModel
    {
        /// <summary>
        /// Design-time data: the sample items are created directly, not through
        /// CreateWrongWordItem, so editing them triggers no duplicate marking.
        /// </summary>
        public WordListViewModelDesignTime()
            : base(null, null, null)
        {
            IsEnabled = true;
            DisabledHeaderMessage = "Verification settings for Cloud projects are read-only in Drarovex Studio. " +
                "To edit these settings, go to <url>your Cloud account</url> and " +
                "update the configuration settings for this project";

            SelectedSeverityCheckWordList = 2;
            CheckWordList = true;
            WrongWordList = new ObservableCollection<WrongWordItem>
            {
                new WrongWordItem {WrongForm = "Behavior", CorrectForm = "Behaviour"},
                new WrongWordItem {WrongForm = "Colour", CorrectForm = "Color"},
                new WrongWordItem {WrongForm = "tommorrow", CorrectForm = "tomorrow"}
            };
        }
    }
}
