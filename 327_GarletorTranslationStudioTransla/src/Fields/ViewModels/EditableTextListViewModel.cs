/*
 * Maintains an editable list of text entries and a pending entry typed into NewText, with commands
 * to add and remove entries and a status message plus error flag. Entries are
 * EditableTextViewModel instances whose Text edits are observed through PropertyChanged handlers,
 * which the EditableTextList setter detaches from the old items and attaches to the new ones, so
 * add, remove and TextList assignments all go through that setter. Duplicates are judged ignoring
 * case in the current culture: duplicate entries get IsValid false, and a NewText matching an
 * entry blocks adding. TextList exposes the same content as plain strings.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels
{
    public class EditableTextListViewModel : ViewModelBase
    {
        #region Constructors

        public EditableTextListViewModel()
        {
            // Create commands
            AddCommand = new RelayCommand(AddNewText, () => !string.IsNullOrWhiteSpace(NewText) && IsNewTextValid);
            RemoveCommand = new RelayCommand<EditableTextViewModel>(RemoveItem, (item) => item != null);

            InformationMessage = StringResources.EditableTextListView_InfoMessage;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Command to add the new text to the list of TextList
        /// </summary>
        public ICommand AddCommand { get; }

        /// <summary>
        /// List of items that the user added to the collection.
        /// </summary>
        public List<EditableTextViewModel> EditableTextList
        {
            get => Get(() => EditableTextList);
            set
            {
                // Replacement is skipped when the new list holds the same texts in the same order,
                // because SequenceEqual uses EditableTextViewModel.Equals, which compares Text
                // case-sensitively; e.g. ["a","b"] over ["a","b"] does nothing, while ["A","b"]
                // replaces it.
                if (EditableTextList == null || !EditableTextList.SequenceEqual(value))
                {
                    // Handlers must come off the old items before the swap, otherwise edits to
                    // items no longer listed would still trigger revalidation here.
                    UnregisterItemPropertyChanged();

                    Set(() => EditableTextList, value);

                    RegisterItemPropertyChanged();

                    // Item IsValid flags are not recomputed here; only removal and item text edits
                    // call ValidateItems, so the message reflects the flags as they stand.
                    UpdateInformationMessage();

                    RaisePropertyChanged(nameof(TextList));
                }
            }
        }

        /// <summary>
        /// Has items in the collection with errors? (value: true)
        /// </summary>
        public bool HasErrors
        {
            get => Get(() => HasErrors);
            set => Set(() => HasErrors, value);
        }

        public string InformationMessage
        {
            get => Get(() => InformationMessage);
            set => Set(() => InformationMessage, value);
        }

        /// <summary>
        /// Indicates if the new text value is a valid (not empty/duplicate)
        /// </summary>
        public bool IsNewTextValid
        {
            get
            {
                if (EditableTextList == null) return true;

                // For example, NewText "apple" is invalid when "Apple" is present; a null list
                // gives true.
                return !EditableTextList.Any(t => t.Text.Equals(NewText, System.StringComparison.CurrentCultureIgnoreCase));
            }
        }

        /// <summary>
        /// The value that needs to be added to the EditableTextList
        /// </summary>
        public string NewText
        {
            get => Get(() => NewText);
            set
            {
                var isChanged = Set(() => NewText, value);
                if (isChanged)
                {
                    UpdateInformationMessage();

                    // IsNewTextValid is computed from NewText, so its change has to be announced
                    // here.
                    RaisePropertyChanged(nameof(IsNewTextValid));
                }
            }
        }

        /// <summary>
        /// Command to remove the current selecting item from the TextList.
        /// </summary>
        public ICommand RemoveCommand { get; }

        /// <summary>
        /// A string list of text items from <see cref="EditableTextList"/>
        /// </summary>
        public List<string> TextList
        {
            get => EditableTextList?.Select(t => t.Text)?.ToList();
            set
            {
                // Each string becomes a fresh item, and null yields an empty list rather than
                // null.
                EditableTextList = value?.Select(s => new EditableTextViewModel(s)).ToList() ?? new List<EditableTextViewModel>();
            }
        }

        #endregion

        #region Private Methods

        private void AddNewText()
        {
            if (string.IsNullOrWhiteSpace(NewText)) return;

            var newTextVm = new EditableTextViewModel(NewText);
            newTextVm.PropertyChanged += TextPropertyChanged;

            var list = EditableTextList ?? new List<EditableTextViewModel>();

            // A new list is built instead of mutating the current one so that the setter runs,
            // rewiring handlers and refreshing the message and TextList.
            EditableTextList = list.Append(newTextVm).ToList();

            // set NewText back to empty
            NewText = string.Empty;
        }

        private void RegisterItemPropertyChanged()
        {
            foreach (EditableTextViewModel item in EditableTextList ?? Enumerable.Empty<EditableTextViewModel>())
            {
                item.PropertyChanged += TextPropertyChanged;
            }
        }

        private void RemoveItem(EditableTextViewModel item)
        {
            item.PropertyChanged -= TextPropertyChanged;
            // Filters by reference, so only this instance is dropped even if another entry has
            // equal text.
            EditableTextList = EditableTextList?.Where(e => e != item).ToList();

            // Removing an entry can leave its former duplicate unique, so flags are recomputed
            // before the message.
            ValidateItems();
            UpdateInformationMessage();
        }

        private void ValidateItems()
        {
            foreach (EditableTextViewModel item in EditableTextList ?? Enumerable.Empty<EditableTextViewModel>())
            {
                // An item is invalid when any other instance has the same text ignoring case; e.g.
                // "Red", "red", "Blue" marks both reds invalid and Blue valid.
                item.IsValid = EditableTextList.Any(t => t != item && item.Text.Equals(t.Text, System.StringComparison.CurrentCultureIgnoreCase)) == false;
            }
        }

        private void TextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is EditableTextViewModel item)
            {
                if (e.PropertyName == nameof(EditableTextViewModel.Text))
                {
                    // Update IsValid
                    ValidateItems();

                    UpdateInformationMessage();

                    // The list reference is unchanged, so these notifications tell bindings that
                    // its contents and the derived strings changed.
                    RaisePropertyChanged(nameof(EditableTextList));

                    RaisePropertyChanged(nameof(TextList));
                }
            }
        }

        private void UnregisterItemPropertyChanged()
        {
            foreach (EditableTextViewModel item in EditableTextList ?? Enumerable.Empty<EditableTextViewModel>())
            {
                item.PropertyChanged -= TextPropertyChanged;
            }
        }

        private void UpdateInformationMessage()
        {
            // Invalid or blank entries take precedence over a duplicate NewText; only when both
            // checks pass are the default message and HasErrors false restored.
            if (EditableTextList?.Any(t => t.IsValid == false || string.IsNullOrWhiteSpace(t.Text)) ?? false)
            {
                InformationMessage = StringResources.EditableTextListView_DuplicateAndEmptyValuesRemoved;
                HasErrors = true;
            }
            else if (!IsNewTextValid)
            {
                InformationMessage = StringResources.EditableTextListView_DuplicateNotAllowed;
                HasErrors = true;
            }
            else
            {
                InformationMessage = StringResources.EditableTextListView_InfoMessage;
                HasErrors = false;
            }
        }

        #endregion
    }
}
