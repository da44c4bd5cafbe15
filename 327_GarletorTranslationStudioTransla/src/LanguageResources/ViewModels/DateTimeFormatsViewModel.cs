/*
 * Maintains the ordered list of pattern rows behind the Formats list, plus a separate placeholder
 * row produced by PlaceholderFactory. Assigning Formats rebuilds the rows, and each row is
 * subscribed so that editing its Format re-marks duplicates across the rows and the placeholder.
 * AcceptedPatternTypes is pushed down into every row. ApplyChanges writes the row order back into
 * the same Formats list object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
	public class DateTimeFormatsViewModel : ViewModelBase
	{
		private DateTimeFormatViewModel _placeholder;

		#region Construction

		public DateTimeFormatsViewModel()
		{
			DateTimeFormats = new ObservableCollection<DateTimeFormatViewModel>();
			AddCommand = new RelayCommand<DateTimeFormatViewModel>(AddFormat, CanAddFormat);
			// The delete predicate is false for null and for the placeholder, because
			// null?.IsPlaceholder == false yields false.
			DeleteCommand = new RelayCommand<DateTimeFormatViewModel>(DeleteFormat, s => s?.IsPlaceholder == false);
			MoveUpCommand = new RelayCommand<DateTimeFormatViewModel>(f => Move(f, -1), f => CanMove(f, -1));
			MoveDownCommand = new RelayCommand<DateTimeFormatViewModel>(f => Move(f, 1), f => CanMove(f, 1));
		}

		#endregion

		public DateTimePatternType AcceptedPatternTypes
		{
			get => Get(() => AcceptedPatternTypes);
			set
			{
				if (Set(() => AcceptedPatternTypes, value))
				{
					// Pushing the value into each row triggers that row's revalidation whenever
					// its value actually changes.
					if (_placeholder != null)
					{
						_placeholder.AcceptedPatternTypes = value;
					}

					if (DateTimeFormats != null)
					{
						foreach (var format in DateTimeFormats)
						{
							format.AcceptedPatternTypes = value;
						}
					}
				}
			}
		}

		public ICommand AddCommand { get; }

		public CultureInfo Culture
		{
			get => Get(() => Culture);
			set => Set(() => Culture, value);
		}

		public ObservableCollection<DateTimeFormatViewModel> DateTimeFormats
		{
			get => Get(() => DateTimeFormats);
			set => Set(() => DateTimeFormats, value);
		}

		public ICommand DeleteCommand { get; }

		public List<string> Formats
		{
			get => Get(() => Formats);
			set
			{
				if (Set(() => Formats, value))
				{
					// Old rows are unsubscribed first, so discarded rows no longer trigger
					// duplicate marking on the new collection.
					UnRegisterFormatsPropertyChanged();

					// A null list produces an empty collection rather than a null one.
					var formats = value?.Select(f => CreateDateTimeFormatViewModel(f))
					                   ?? Enumerable.Empty<DateTimeFormatViewModel>();

					DateTimeFormats = new ObservableCollection<DateTimeFormatViewModel>(formats);
				}
			}
		}

		public IEnumerable<DateTimeFormatSpecifier> FormatSpecifiers
		{
			get => Get(() => FormatSpecifiers);
			set => Set(() => FormatSpecifiers, value);
		}

		/// <summary>
		/// Only counts rows in the list. The placeholder's errors are not included.
		/// </summary>
		public bool HasErrors => DateTimeFormats.Any(s => s.HasErrors);

		public ICommand MoveDownCommand { get; }
		public ICommand MoveUpCommand { get; }

		/// <summary>
		/// Every call creates a fresh empty placeholder and replaces the reference that duplicate
		/// marking uses.
		/// </summary>
		public Func<object> PlaceholderFactory => () =>
		{
			_placeholder = CreateDateTimeFormatViewModel("", true);
			return _placeholder;
		};

		public void ApplyChanges()
		{
			// The caller's list is cleared and refilled in place, so other holders of that list
			// object see the new order. Nothing is written when Formats is null.
			if (Formats != null)
			{
				Formats.Clear();
				foreach (var format in DateTimeFormats)
				{
					Formats.Add(format.Format);
				}
			}
		}

		/// <summary>
		/// The submitted object itself becomes a row, keeping the subscription it received at
		/// creation.
		/// </summary>
		private void AddFormat(DateTimeFormatViewModel format)
		{
			format.IsPlaceholder = false;
			DateTimeFormats.Insert(0, format);
		}

		private bool CanAddFormat(DateTimeFormatViewModel newFormat)
			=> newFormat != null && !string.IsNullOrEmpty(newFormat.Format) && !newFormat.HasErrors;

		/// <summary>
		/// Example: with 3 rows, index 0 with offset -1 gives -1, and index 2 with offset +1 gives
		/// 3, which is not below 3. Both are rejected.
		/// </summary>
		private bool CanMove(DateTimeFormatViewModel format, int offset)
		{
			var index = DateTimeFormats.IndexOf(format);
			return index != -1 && 0 <= index + offset && index + offset < DateTimeFormats.Count;
		}

		private DateTimeFormatViewModel CreateDateTimeFormatViewModel(string pattern, bool isPlaceholder = false)
		{
			var format = new DateTimeFormatViewModel
			{
				Format = pattern,
				Culture = Culture,
				IsPlaceholder = isPlaceholder,
				FormatSpecifiers = FormatSpecifiers,
				AcceptedPatternTypes = AcceptedPatternTypes
			};
			RegisterForFormatPropertyChanged(format);
			return format;
		}

		private void DeleteFormat(DateTimeFormatViewModel format)
		{
			UnRegisterFormatPropertyChanged(format);
			DateTimeFormats.Remove(format);
			MarkDuplicateFormats();
		}

		private void MarkDuplicateFormats()
		{
			// The placeholder is included, so a pattern being typed there is flagged if it already
			// exists in the list.
			IEnumerable<DateTimeFormatViewModel> formats = DateTimeFormats;
			if (_placeholder != null)
			{
				formats = formats?.Prepend(_placeholder);
			}

			formats = formats ?? Enumerable.Empty<DateTimeFormatViewModel>();
			// Grouping uses the default case-sensitive string equality. Example: for "d", "D",
			// "d", only the two "d" rows are marked.
			var duplicates = formats
				.GroupBy(s => s.Format)
				.Where(g => g.Count() > 1)
				.SelectMany(g => g)
				.Select(s => s.Format).ToList();
			foreach (var format in formats)
			{
				// Every row is reassigned, so a row that stops being duplicated is cleared.
				format.IsDuplicated = duplicates.Contains(format.Format);
			}
		}

		private void Move(DateTimeFormatViewModel format, int offset)
		{
			var index = DateTimeFormats.IndexOf(format);
			DateTimeFormats.Move(index, index + offset);
			// Forces the commands to re-evaluate CanExecute, because the moved row's position now
			// permits different moves.
			CommandManager.InvalidateRequerySuggested();
		}

		private void OnFormatPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only edits to Format affect duplication, so other property changes are ignored.
			if (e.PropertyName == nameof(DateTimeFormatViewModel.Format))
			{
				MarkDuplicateFormats();
			}
		}

		private void RegisterForFormatPropertyChanged(DateTimeFormatViewModel format)
		{
			format.PropertyChanged += OnFormatPropertyChanged;
		}

		private void UnRegisterFormatPropertyChanged(DateTimeFormatViewModel format)
		{
			format.PropertyChanged -= OnFormatPropertyChanged;
		}

		private void UnRegisterFormatsPropertyChanged()
		{
			var formats = DateTimeFormats;
			foreach (var format in formats ?? Enumerable.Empty<DateTimeFormatViewModel>())
			{
				UnRegisterFormatPropertyChanged(format);
			}
		}
	}
}
