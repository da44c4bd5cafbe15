/*
 * Manages the editable list of currency formats as CurrencyFormatViewModel rows. Assigning Formats
 * replaces the rows, and each row's PropertyChanged is subscribed so that symbol edits re-run
 * duplicate detection across all rows and the current placeholder. New rows start as a placeholder
 * from PlaceholderFactory and become real through AddCommand. ApplyChanges rebuilds the assigned
 * Formats list in place from the rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class CurrencyFormatsViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the most recently created placeholder row, so duplicate checks can include it even
        /// though it is not in CurrencyFormats.
        /// </summary>
        private CurrencyFormatViewModel _placeholder;

        public CurrencyFormatsViewModel()
        {
            CurrencyFormats = new ObservableCollection<CurrencyFormatViewModel>();
            AddCommand = new RelayCommand<CurrencyFormatViewModel>(AddFormat, CanAddFormat);
            // Delete is offered only for a non-null row that is not a placeholder.
            DeleteCommand = new RelayCommand<CurrencyFormatViewModel>(DeleteFormat, s => s?.IsPlaceholder == false);
        }

        #region Properties

        public ICommand AddCommand { get; }

        public ObservableCollection<CurrencyFormatViewModel> CurrencyFormats
        {
            get => Get(() => CurrencyFormats);
            set => Set(() => CurrencyFormats, value);
        }

        public ICommand DeleteCommand { get; }

        public List<CurrencyFormat> Formats
        {
            get => Get(() => Formats);
            set
            {
                if (Set(() => Formats, value))
                {
                    // Handlers must come off the old rows before the collection is replaced, or
                    // discarded rows would keep triggering duplicate checks.
                    UnRegisterFormatsPropertyChanged();
                    CurrencyFormats = new ObservableCollection<CurrencyFormatViewModel>(value.Select(s => CreateFormat(s)));
                }
            }
        }

        public bool HasErrors => CurrencyFormats.Any(s => s.HasErrors);

        /// <summary>
        /// Each call creates a new placeholder row and replaces _placeholder with it.
        /// </summary>
        public Func<object> PlaceholderFactory => () =>
        {
            _placeholder = CreateFormat(new CurrencyFormat());
            _placeholder.IsPlaceholder = true;
            return _placeholder;
        };

        #endregion

        #region Public Methods

        /// <summary>
        /// The list that was assigned to Formats is cleared and refilled, so anyone holding that
        /// list sees the result. Each row first writes its edits into its own CurrencyFormat, and
        /// the list follows display order.
        /// </summary>
        public void ApplyChanges()
        {
            if (Formats != null)
            {
                Formats.Clear();
                foreach (var format in CurrencyFormats)
                {
                    format.ApplyChanges();
                    Formats.Add(format.Format);
                }
            }
        }

        #endregion

        #region Private Methods

        private void AddFormat(CurrencyFormatViewModel format)
        {
            // The row stops being a placeholder and goes to the top of the list.
            format.IsPlaceholder = false;
            CurrencyFormats.Insert(0, format);
        }

        private CurrencyFormatViewModel CreateFormat(CurrencyFormat format)
        {
            var model = new CurrencyFormatViewModel(format);
            RegisterForFormatPropertyChanged(model);
            return model;
        }

        private bool CanAddFormat(CurrencyFormatViewModel format)
        {
            // A symbol that still equals the placeholder prompt text is not counted as a real
            // entry.
            return format != null &&
                   !string.IsNullOrEmpty(format.Symbol) && 
                   !format.Symbol.Equals(format.PlaceholderText) && 
                   !format.HasErrors;
        }

        private void DeleteFormat(CurrencyFormatViewModel format)
        {
            UnRegisterFormatPropertyChanged(format);
            CurrencyFormats.Remove(format);
            // Removing a row can leave a single remaining holder of a symbol, so flags are
            // recomputed.
            MarkDuplicateFormats();
        }

        private void MarkDuplicateFormats()
        {
            var formats = CurrencyFormats as IEnumerable<CurrencyFormatViewModel> ?? Enumerable.Empty<CurrencyFormatViewModel>(); 
            if (_placeholder != null)
            {
                formats = formats?.Prepend(_placeholder);
            }

            formats = formats ?? Enumerable.Empty<CurrencyFormatViewModel>();
            // Rows are grouped by Symbol. For symbols "$", "€", "$", both "$" rows are flagged.
            // Empty symbols group together in the same way. The query is lazy and is re-evaluated
            // for each row below.
            var duplicates = formats.GroupBy(s => s.Symbol).Where(g => g.Count() > 1).SelectMany(g => g);
            foreach (var format in formats)
            {
                // Every row is assigned a value, so rows that are no longer duplicates are cleared
                // and re-validated.
                format.IsDuplicated = duplicates.Any(s => s == format);
            }
        }

        #endregion

        #region Event Handler

        private void OnFormatPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only symbol changes affect duplicates, so other property changes are ignored.
            if (e.PropertyName == nameof(CurrencyFormatViewModel.Symbol))
            {
                MarkDuplicateFormats();
            }
        }

        private void RegisterForFormatPropertyChanged(CurrencyFormatViewModel format)
        {
            format.PropertyChanged += OnFormatPropertyChanged;
        }

        private void UnRegisterFormatPropertyChanged(CurrencyFormatViewModel format)
        {
            format.PropertyChanged -= OnFormatPropertyChanged;
        }

        private void UnRegisterFormatsPropertyChanged()
        {
            foreach (var format in CurrencyFormats ?? Enumerable.Empty<CurrencyFormatViewModel>())
            {
                UnRegisterFormatPropertyChanged(format);
            }
        }

        #endregion
    }
}
