/*
 * A WPF settings page whose bool properties each read and write one checkbox directly, plus a
 * string property for the translation status of merged segments, backed by a combobox. The
 * constructor fills that combobox with one entry per ConfirmationLevel value and selects
 * Translated. It then syncs which dependent checkboxes are enabled. The two CheckedChanged
 * handlers keep the dependencies: lookup gates auto apply and MT lookup on confirmed segments, and
 * auto apply gates the track-change and automated-translation options. Callers exchange the
 * merged-segment status as an enum name, and unparseable input falls back to Translated.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    /// <summary>
    /// Interaction logic for AutomationSettingsPageView.xaml
    /// </summary>
    public partial class AutomationSettingsPageView : UserControl
    {
        /// <summary>
        /// The combobox is bound to the collection created in the constructor, not to this
        /// property, so later assignments here are not seen by the combobox.
        /// </summary>
        public ObservableCollection<TranslationStatusMergedSegment> TranslationStatusMergedSegmentsList { get; set; }
        
        public AutomationSettingsPageView()
        {
            InitializeComponent();

            // The list must exist before InitializeMergeAcrossParagraphSettings adds to it and
            // before it is handed to the combobox.
            TranslationStatusMergedSegmentsList = new ObservableCollection<TranslationStatusMergedSegment>();
            _translationStatusMergedSegmentsCombobox.ItemsSource = TranslationStatusMergedSegmentsList;

            InitializeMergeAcrossParagraphSettings();

            // Runs once here because the lookup handler only fires on a change, so the initial
            // XAML state would otherwise leave dependent checkboxes enabled.
            EnableAutoTmApply();
        }

        public bool AutoTmLookup 
        {
            // IsChecked is a bool?, and .Value throws InvalidOperationException if a checkbox is
            // ever in the indeterminate (null) state; the same holds for every getter below.
            get { return _autoLookupCheckBox.IsChecked.Value; }
            set { _autoLookupCheckBox.IsChecked = value; }
        }

        public bool AutoTmApply
        {
            get { return _autoApplyCheckBox.IsChecked.Value; }
            set { _autoApplyCheckBox.IsChecked = value; }
        }

        public bool AutoApplyAutomatedTranslation
        {
            get { return _autoApplyAutomatedTranslationCheckBox.IsChecked.Value; }
            set { _autoApplyAutomatedTranslationCheckBox.IsChecked = value; }
        }

        public bool TurnOffTrackChangeToApplyTm
        {
            get { return _turnOffTCToApplyTMcheckBox.IsChecked.Value; }
            set { _turnOffTCToApplyTMcheckBox.IsChecked = value; }
        }
        public bool CopySourceOnNoMatch
        {
            get { return _copySourceCheckBox.IsChecked.Value; }
            set { _copySourceCheckBox.IsChecked = value; }
        }

        public bool AutoConfirmApplied100Match
        {
            get { return _autoConfirmApplied100MatchCheckBox.IsChecked.Value; }
            set { _autoConfirmApplied100MatchCheckBox.IsChecked = value; }
        }

        public bool AutoTmUpdateOnSegmentConfirm 
        {
            get { return _autoUpdateCheckBox.IsChecked.Value; }
            set { _autoUpdateCheckBox.IsChecked = value; }
        }

        public bool EnableVerificationOnSegmentConfirm
        {
            get { return _enableVerificationOnSegmentConfirm.IsChecked.Value; }
            set { _enableVerificationOnSegmentConfirm.IsChecked = value; }
        }
        
        public bool ApplyBetterMatchAfterMergingSegments
        {
            get { return _betterMatchAfterMergeSegmentsCheckBox.IsChecked.Value; }
            set { _betterMatchAfterMergeSegmentsCheckBox.IsChecked = value; }
        }

        public bool PrefetchTranslations
        {
            get { return _prefetchTranslationCheckBox.IsChecked.Value; }
            set { _prefetchTranslationCheckBox.IsChecked = value; }
        }
        
        public bool AutoMtLookupOnConfirmedSegments
        {
            get { return _autoMtLookupOnConfirmedSegmentsCheckbox.IsChecked.Value; }
            set { _autoMtLookupOnConfirmedSegmentsCheckbox.IsChecked = value; }
        }

        public bool HideEmptyMergedSegments
        {
            get { return _hideEmptyMergedSegments.IsChecked.Value; }
            set { _hideEmptyMergedSegments.IsChecked = value; }
        }

        /// <summary>
        /// Round-trips enum names, not the localized Text: the getter returns e.g.
        /// "ApprovedSignOff", and the setter parses case-insensitively, so "approvedsignoff"
        /// selects ApprovedSignOff.
        /// </summary>
        public string MergedSegmentTranslationStatus
        {
            get { return GetSelectedTranslationStatus().ToString(); }
            // Passes Translated to override the helper's Draft default, so an unknown or empty
            // string selects Translated.
            set { SetSelectedTranslationStatus(GetConfirmationLevelFromString(value, ConfirmationLevel.Translated)); }
        }

        private void EnableAutoTmApply()
        {
            // Both dependents are usable only while lookup is checked; unchecking lookup also
            // clears them so they cannot stay on while disabled.
            _autoApplyCheckBox.IsEnabled = AutoTmLookup;
            _autoMtLookupOnConfirmedSegmentsCheckbox.IsEnabled = AutoTmLookup;
            if (_autoLookupCheckBox.IsChecked == false)
            {
                _autoApplyCheckBox.IsChecked = false;
                _autoMtLookupOnConfirmedSegmentsCheckbox.IsChecked = false;
            }
        }

        private void InitializeMergeAcrossParagraphSettings()
        {
            //Tell the Merge Across Paragraph about available translation statuses in MergedSegmentTranslationStatusCombobox
            foreach (var status in Enum.GetValues(typeof(ConfirmationLevel)))
            {
                // Text is the localized label shown to the user, and Value is the enum used for
                // lookups and for the string property.
                TranslationStatusMergedSegmentsList.Add(new TranslationStatusMergedSegment
                {
                    Text = GetLocaleConfirmationLevelText((ConfirmationLevel)status),
                    Value = (ConfirmationLevel)status
                });
            }
            //set default value of the combobox
            SetSelectedTranslationStatus(ConfirmationLevel.Translated);
        }

        private void SetSelectedTranslationStatus(ConfirmationLevel confirmationLevel)
        {
            // There is no break and no fallback, so if no item has the requested level, the
            // current selection is left unchanged.
            foreach (TranslationStatusMergedSegment item in TranslationStatusMergedSegmentsList)
            {
                if (item.Value == confirmationLevel)
                {
                    _translationStatusMergedSegmentsCombobox.SelectedItem = item;
                }
            }
        }
        private ConfirmationLevel GetSelectedTranslationStatus()
        {
            // The constructor always selects an item, but if the selection were cleared,
            // selectedItem would be null and the next line would throw.
            var selectedItem = _translationStatusMergedSegmentsCombobox.SelectedItem as TranslationStatusMergedSegment;
            return selectedItem.Value;
        }

        /// <summary>
        /// Get string representation of a given ConfirmationLevel.
        /// It is designed to return the same value as ConfirmationLevel.ToString() do, 
        /// but multi idiomatic strings parsed on runtime as StringResources.
        /// </summary>
        private static string GetLocaleConfirmationLevelText(ConfirmationLevel confirmationLevel)
        {
            // Any value without its own case gets the Unspecified resource.
            switch (confirmationLevel)
            {
                case ConfirmationLevel.Draft:
                    return StringResources.ConfirmationLevel_Draft;
                case ConfirmationLevel.Translated:
                    return StringResources.ConfirmationLevel_Translated;
                case ConfirmationLevel.ApprovedTranslation:
                    return StringResources.ConfirmationLevel_ApprovedTranslation;
                case ConfirmationLevel.RejectedTranslation:
                    return StringResources.ConfirmationLevel_RejectedTranslation;
                case ConfirmationLevel.ApprovedSignOff:
                    return StringResources.ConfirmationLevel_ApprovedSignOff;
                case ConfirmationLevel.RejectedSignOff:
                    return StringResources.ConfirmationLevel_RejectedSignOff;
                default:
                    return StringResources.ConfirmationLevel_Unspecified;
            }
        }
        /// <summary>
        /// Get ConfirmationLevel from a given string.
        /// </summary>
        /// <param name="translationStatus">
        /// Expected arguments:
        ///     "Draft",
        ///     "Translated",
        ///     "ApprovedTranslation",
        ///     "RejectedTranslation",
        ///     "ApprovedSignoff",
        ///     "RejectedSignOff"
        /// </param>
        private static ConfirmationLevel GetConfirmationLevelFromString(string translationStatus, ConfirmationLevel defaultConfirmationLevel = ConfirmationLevel.Draft)
        {
            ConfirmationLevel confirmationLevel;
            // Enum.TryParse also accepts numeric strings, so "99" succeeds as an undefined level;
            // SetSelectedTranslationStatus then finds no matching item and keeps the old
            // selection.
            var success = Enum.TryParse(translationStatus, true, out confirmationLevel);
            if (success)
            {
                return confirmationLevel;
            }
            return defaultConfirmationLevel;
        }

        private void _autoApplyCheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Both options follow auto apply, but only the automated-translation box is cleared on
            // uncheck; the track-change box keeps its checked value while disabled.
            _turnOffTCToApplyTMcheckBox.IsEnabled = _autoApplyCheckBox.IsChecked.Value;
            _autoApplyAutomatedTranslationCheckBox.IsEnabled = _autoApplyCheckBox.IsChecked.Value;
            if (_autoApplyCheckBox.IsChecked == false)
                _autoApplyAutomatedTranslationCheckBox.IsChecked = false;
        }

        private void _autoLookupCheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Shares the gating logic with the constructor so the initial state and later toggles
            // behave the same.
            EnableAutoTmApply();
        }

        /// <summary>
        /// ToString returns the localized Text, so a combobox showing items as plain text displays
        /// the label instead of the type name.
        /// </summary>
        public class TranslationStatusMergedSegment
        {
            public string Text { get; set; }
            public ConfirmationLevel Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
