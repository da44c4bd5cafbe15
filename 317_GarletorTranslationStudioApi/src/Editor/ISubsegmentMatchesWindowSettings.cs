using System;
using System.ComponentModel;
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ISubsegmentMatchesWindowSettings : ITranslationMemorySearchResultsPreferences, ISettingsGroup, INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// Raised as a group change, apart from the PropertyChanged event of
        /// INotifyPropertyChanged.
        /// </summary>
        event EventHandler PropertiesChanged;

        /// <summary>
        /// Contains a value which determines if the SubsegmentMatchesWindow should be
        /// switched to in the case of there being no results from a pre-translate.
        /// </summary>
        bool SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch { get; set; }

        /// <summary>
        /// Public so callers can raise the change notification themselves.
        /// </summary>
        void OnPropertyChanged(EventArgs e);

        /// <summary>
        /// Font sizes for the source and target text shown in the window.
        /// </summary>
        int SourceFontSize { get; set; }

        int TargetFontSize { get; set; }

        /// <summary>
        /// Separate colors for the searched fragment and the matched fragment.
        /// </summary>
        Color FragmentSearchedHighlightingColor { get; set; }

        Color FragmentMatchedHighlightingColor { get; set; }
    }
}
