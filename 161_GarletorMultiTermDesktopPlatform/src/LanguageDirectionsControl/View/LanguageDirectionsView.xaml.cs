/*
 * Wizard control for choosing one source language in a combo box and moving target languages
 * between an Available and a Selected list box, whose contents are FlagsSelection's own
 * collections. Each user move of a target language first raises a cancelable event per language,
 * then a completion event for each one applied, so listeners can veto single languages. _added and
 * _removed remember the moves made here and let the user undo them even when adding or removing is
 * otherwise disallowed. A search text filters the available list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.WPF.LanguageDirectionsControl.ViewModel;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.LanguageDirectionsControl.View
{
	/// <summary>
	/// Interaction logic for LanguageDirectionsView.xaml
	/// </summary>
	public partial class LanguageDirectionsView : UserControl, IWizardControl, IDisposable, INotifyPropertyChanged
	{
		public event CancelEventHandler<LanguageCancelEventArgs> SelectedSourceLanguageChanging;
        public event EventHandler<LanguageEventArgs> SelectedSourceLanguageChanged;
        public event CancelEventHandler<LanguageCancelEventArgs> SelectingTargetLanguage;
        public event EventHandler<LanguageEventArgs> TargetLanguageSelected;
        public event CancelEventHandler<LanguageCancelEventArgs> DeselectingTargetLanguage;
        public event EventHandler<LanguageEventArgs> TargetLanguageDeselected;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Registered under the name ShouldDisplaySourceLanguageControl, which its CLR wrapper
        /// below uses; no metadata is given, so its default is false.
        /// </summary>
        public static readonly DependencyProperty IsVisibileProperty =
               DependencyProperty.Register("ShouldDisplaySourceLanguageControl", typeof(bool), typeof(LanguageDirectionsView));

        /// <summary>
        /// This starts from the first available flag, stays null when the available list is empty,
        /// and follows each accepted source change. A vetoed source change puts the combo box back
        /// to this value.
        /// </summary>
        private Language _currentSourceLanguage;
        /// <summary>
        /// Both permissions start true; when one is false, IsAddEnabled or IsRemoveEnabled still
        /// allows undoing moves recorded in _added and _removed.
        /// </summary>
        private bool _allowAddTargetLanguage = true;
        private bool _allowRemoveTargetLanguage = true;
        private FlagsSelection _flagsSelection;
        private string _searchText;
        /// <summary>
        /// Set only while a vetoed source change is being rolled back, so a SelectionChanged raised
        /// by that rollback does not re-enter the veto logic.
        /// </summary>
        private bool _isResettingSourceLanguage;
		/// <summary>
		/// Flags moved into Selected, and out of it, by this control's Select and Deselect; each
		/// move takes the flag out of the other list.
		/// </summary>
		private readonly List<Flag> _added = new List<Flag>();
		private readonly List<Flag> _removed = new List<Flag>();

		public LanguageDirectionsView(Predicate<Language> match, RecentlyUsedLanguages recentlyUsedLanguages)
		{
			InitializeComponent();
            _searchText = string.Empty;
			// Built from the match predicate and the recently used languages; the combo box gets a
			// list copy, while the list boxes get FlagsSelection's collections.
			var allFlags = new SupportedFlagsList(match, recentlyUsedLanguages);

			_flagsSelection = new FlagsSelection(allFlags);
			_flagsComboBoxSource.IsGroupingEnabled = true;
			_flagsComboBoxSource.Flags = allFlags.ToList();
			_flagsComboBoxSource.IsEnabled = true;
			_flagsComboBoxSource.SelectionChanged += flagsComboBox_SelectedChanged;

			_flagsListBoxAvailable.IsGroupingEnabled = true;
			_flagsListBoxAvailable.SelectionChanged += _flagsListBoxAvailable_SelectionChanged;
			_flagsListBoxAvailable.FlagDoubleClick += _flagsListBoxAvailable_FlagDoubleClick;

			_flagsListBoxSelected.SelectionChanged += _flagsListBoxSelected_SelectionChanged;
			_flagsListBoxSelected.FlagDoubleClick += _flagsListBoxSelected_FlagDoubleClick;

			SetupFlagsListsBindings();
			if (_flagsSelection.Available.Any())
			{
				_currentSourceLanguage = new Language(_flagsSelection.Available.First().IsoCode);
			}
            ClearCommand = new DelegateCommand(ExecuteClearCommand, CanExecuteClearCommand);
        }

		public Language SelectedSourceLanguage
		{
			get
			{
				return new Language(_flagsComboBoxSource.SelectedFlag.IsoCode);
			}
			set
			{
				// If the combo box raises SelectionChanged for this assignment,
				// flagsComboBox_SelectedChanged treats it like a user pick unless
				// _isResettingSourceLanguage is set.
				_flagsComboBoxSource.SelectedFlag = new Flag(value);
			}
		}

        [Bindable(true)]
        public bool ShouldDisplaySourceLanguageControl
        {
            get
            {
                return (bool)GetValue(IsVisibileProperty);
            }
            set
            {
                SetValue(IsVisibileProperty, value);
            }
        }

		public bool AllowRemoveTargetLanguage
		{
			get
			{
				return _allowRemoveTargetLanguage;
			}
			set
			{
				_allowRemoveTargetLanguage = value;
				UpdateButtons();
			}
		}

		public bool AllowAddTargetLanguage
		{
			get
			{
				return _allowAddTargetLanguage;
			}
			set
			{
				_allowAddTargetLanguage = value;
				UpdateButtons();
			}
		}

		private bool IsAddEnabled
		{
			get
			{
				var selected = _flagsListBoxAvailable.SelectedFlags.ToList();

				var isSelected = selected.Any();

				// Example: with adding disallowed and _removed holding only the "de" flag,
				// selecting "de" enables Add, but selecting both "de" and "fr" does not.
				return isSelected && (AllowAddTargetLanguage || selected.All(f => _removed.Contains(f)));
			}
		}

		private bool IsRemoveEnabled
		{
			get
			{
				var selected = _flagsListBoxSelected.SelectedFlags.ToList();

				var isSelected = selected.Any();

				// Mirror of IsAddEnabled: with removing disallowed, only flags this control added
				// earlier can be removed.
				return isSelected && (AllowRemoveTargetLanguage || selected.All(f => _added.Contains(f)));
			}
		}

        public void UpdateSourceLanguageLabel(Language sourceLanguage)
        {
            var vm = new SourceLanguageLabelViewModel(sourceLanguage);
            _sourceLanguageLabelView.DataContext = vm;
        }

		private void UpdateButtons()
		{
			AddButton.IsEnabled = IsAddEnabled;
			RemoveButton.IsEnabled = IsRemoveEnabled;
			// Remove All checks only AllowRemoveTargetLanguage and ignores _added, so it stays
			// disabled whenever removing is disallowed.
			RemoveAllButton.IsEnabled = _flagsSelection.Selected.Any() && AllowRemoveTargetLanguage;
		}

		private void SetupFlagsListsBindings()
		{
			// Hands over FlagsSelection's own collections, not copies, so the list boxes hold the
			// same collections that Select, Deselect and DeselectAll change.
			_flagsListBoxAvailable.Flags = _flagsSelection.Available;
			_flagsListBoxSelected.Flags = _flagsSelection.Selected;
		}

		public Language[] SelectedTargetLanguages
		{
			get
			{
				return _flagsSelection.Selected.Select(f => new Language(f.IsoCode)).ToArray();
			}
			set
			{
				// Replaces the whole target set without raising events or touching _added and
				// _removed, so with removing disallowed these languages cannot be removed one by
				// one unless they were added here earlier.
				Validation.NotNull(value, "value");
				_flagsSelection.DeselectAll();
				_flagsSelection.Select(value.Select(l => new Flag(l)));
				UpdateButtons();
			}
		}

		private void _flagsListBoxSelected_FlagDoubleClick(object sender, EventArgs e)
		{
			// Double-click obeys the button's enabled state; the click handler reads neither
			// argument, so a null from the cast does not matter.
			if (RemoveButton.IsEnabled)
			{
				RemoveButton_Click(sender, e as RoutedEventArgs);
			}
		}

		private void _flagsListBoxSelected_SelectionChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void _flagsListBoxAvailable_FlagDoubleClick(object sender, EventArgs e)
		{
			if (AddButton.IsEnabled)
			{
				AddButton_Click(sender, e as RoutedEventArgs);
			}
		}

        private void _flagsListBoxAvailable_SelectionChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

		private void flagsComboBox_SelectedChanged(object sender, EventArgs e)
		{
			// Returns at once during the rollback below, so an assignment made there cannot run
			// the veto or raise events a second time.
			if (_isResettingSourceLanguage)
			{
				return;
			}

			// On a veto the combo box goes back to the previously accepted language.
			// Execution then continues, recording that flag as the source and raising
			// SelectedSourceLanguageChanged.
			if (!OnSelectedSourceLanguageChanging(SelectedSourceLanguage))
			{
				_isResettingSourceLanguage = true;
				SelectedSourceLanguage = _currentSourceLanguage;
				_isResettingSourceLanguage = false;
			}
			// Reached after either outcome, so the remembered source matches the combo box's
			// current flag.
			_currentSourceLanguage = SelectedSourceLanguage;

			_flagsSelection.Source = _flagsComboBoxSource.SelectedFlag;
			OnSelectedSourceLanguageChanged();
		}

		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			// The veto event is raised per flag inside the filter, and ToList runs it once before
			// Select changes the collections.
			Select(_flagsListBoxAvailable.SelectedFlags.Where(f =>
			{
				return OnSelectingTargetLanguage(new Language(f.IsoCode));
			}).ToList());
		}

		private void RemoveButton_Click(object sender, RoutedEventArgs e)
		{
			Deselect(_flagsListBoxSelected.SelectedFlags.Where(f =>
			{
				return OnDeselectingTargetLanguage(new Language(f.IsoCode));
			}).ToList());
		}

		/// <summary>
		/// DeselectingTargetLanguage is raised for each flag, so listeners can veto single removals.
		/// TargetLanguageDeselected is still raised once per flag that is removed (not vetoed).
		/// </summary>
		private void RemoveAllButton_Click(object sender, RoutedEventArgs e)
		{
			// ToList finishes enumerating Selected, raising the veto for each flag, before
			// Deselect starts removing flags from that same collection.
			Deselect(_flagsSelection.Selected.Where(f => OnDeselectingTargetLanguage(new Language(f.IsoCode))).ToList());
		}

		private void Select(List<Flag> toSelect)
		{
			toSelect.ForEach(Select);
			// The moved flags then become the Selected list's selection, and the Available
			// selection is cleared.
			_flagsListBoxSelected.SelectedFlags = toSelect;
			_flagsListBoxAvailable.SelectedFlags = Enumerable.Empty<Flag>();
			UpdateButtons();
		}

		private void Select(Flag selected)
		{
			_flagsSelection.Select(selected);
			// Re-adding a removed flag moves it from _removed to _added, so with removing
			// disallowed it can be removed again.
			_added.Add(selected);
			_removed.Remove(selected);
			OnTargetLanguageSelected(new Language(selected.IsoCode));
		}

		private void Deselect(List<Flag> toDeselect)
		{
			toDeselect.ForEach(Deselect);
			_flagsListBoxAvailable.SelectedFlags = toDeselect;
			_flagsListBoxSelected.SelectedFlags = Enumerable.Empty<Flag>();
			UpdateButtons();
		}

		private void Deselect(Flag deselected)
		{
			_flagsSelection.Deselect(deselected);
			// Mirror of the single Select: a flag removed after being added leaves _added and
			// joins _removed, so with adding disallowed it can be added back.
			_added.Remove(deselected);
			_removed.Add(deselected);
			OnTargetLanguageDeselected(new Language(deselected.IsoCode));
		}

        public void Dispose()
        {
            // Detaches only the handlers the constructor attached to child controls; subscribers
            // to this view's own events stay attached.
            if(_flagsComboBoxSource!=null)
            {
                _flagsComboBoxSource.SelectionChanged -=
                    flagsComboBox_SelectedChanged;
            }
            if(_flagsListBoxAvailable!=null)
            {
                _flagsListBoxAvailable.SelectionChanged -=
                                   _flagsListBoxAvailable_SelectionChanged;
                _flagsListBoxAvailable.FlagDoubleClick -=
                    _flagsListBoxAvailable_FlagDoubleClick;

                _flagsListBoxSelected.SelectionChanged -=
                    _flagsListBoxSelected_SelectionChanged;
                _flagsListBoxSelected.FlagDoubleClick -=
                    _flagsListBoxSelected_FlagDoubleClick;
            }
        }

        #region Event Notifiers
        protected virtual bool OnSelectedSourceLanguageChanging(Language newSourceLanguage)
        {
            // Returns true when nobody listens; with several subscribers all share one args
            // object, so the Cancel value left by the last one decides.
            if (SelectedSourceLanguageChanging != null)
            {
                var args = new LanguageCancelEventArgs(newSourceLanguage);
                SelectedSourceLanguageChanging(this, args);
                return !args.Cancel;
            }
            return true;
        }

        protected virtual void OnSelectedSourceLanguageChanged()
        {
            if (SelectedSourceLanguageChanged != null)
            {
                // Reports the combo box's flag at the time of raising, which after a veto is the
                // language put back.
                SelectedSourceLanguageChanged(this, new LanguageEventArgs(SelectedSourceLanguage));
            }
        }

        protected virtual bool OnSelectingTargetLanguage(Language newTargetLanguage)
        {
            if (SelectingTargetLanguage != null)
            {
                var args = new LanguageCancelEventArgs(newTargetLanguage);
                SelectingTargetLanguage(this, args);
                return !args.Cancel;
            }
            return true;
        }

        protected virtual void OnTargetLanguageSelected(Language newTargetLanguage)
        {
            if (TargetLanguageSelected != null)
            {
                TargetLanguageSelected(this, new LanguageEventArgs(newTargetLanguage));
            }
        }

        protected virtual bool OnDeselectingTargetLanguage(Language deselectedTargetLanguage)
        {
            if (DeselectingTargetLanguage != null)
            {
                var args = new LanguageCancelEventArgs(deselectedTargetLanguage);
                DeselectingTargetLanguage(this, args);
                return !args.Cancel;
            }
            return true;
        }

        protected virtual void OnTargetLanguageDeselected(Language deselectedTargetLanguage)
        {
            if (TargetLanguageDeselected != null)
            {
                TargetLanguageDeselected(this, new LanguageEventArgs(deselectedTargetLanguage));
            }
        }

        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Search
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // The typed text goes straight to the available list's filter; only
                // ClearButtonVisible is announced, so a binding to SearchText hears nothing from
                // this setter.
                _searchText = value;
                _flagsListBoxAvailable.FlagFilteringInput = _searchText;
                OnPropertyChanged("ClearButtonVisible");
            }
        }

        public string SearchWatermarkText
        {
            get { return StringResources.LanguageSelection_WatermarkText; }
        }

        public bool ClearButtonVisible
        {
            get { return _searchText.Length > 0; }
        }

        public DelegateCommand ClearCommand { get; private set; }

        private bool CanExecuteClearCommand()
        {
            return true;
        }

        private void ExecuteClearCommand()
        {
            // The setter resets the filter and the button visibility, and SearchText is announced
            // here so a bound text box shows the cleared text.
            SearchText = string.Empty;
            OnPropertyChanged("SearchText");
        }
        #endregion
    }
}
