/*
 * Lets the user build a date/time format string by inserting specifier characters at the caret.
 * The specifier list comes from the current culture. AddCommand splices the chosen specifier's
 * characters into Format at SelectionStart and then advances SelectionStart, so repeated picks
 * insert in sequence.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
    public class DateTimeFormatPickerViewModel : ViewModelBase
    {
        public DateTimeFormatPickerViewModel()
        {
            FormatSpecifiers = new DateFormatSpecifiers(CultureInfo.CurrentCulture);
            // The command can always execute; empty or missing specifiers are filtered out inside
            // AddSpecifier.
            AddCommand = new RelayCommand<DateTimeFormatSpecifier?>(AddSpecifier, _ => true);
        }

        #region Properties

        public ICommand AddCommand { get; }

        public string Format
        {
            get => Get(() => Format);
            set => Set(() => Format, value);
        }

        public IEnumerable<DateTimeFormatSpecifier> FormatSpecifiers
        {
            get => Get(() => FormatSpecifiers);
            set => Set(() => FormatSpecifiers, value);
        }

        public string PlaceholderText
        {
            get => Get(() => PlaceholderText);
            set => Set(() => PlaceholderText, value);
        }

        public int SelectionStart
        {
            get => Get(() => SelectionStart);
            set => Set(() => SelectionStart, value);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// SelectionStart must not exceed Format's length when it is non-negative. For example,
        /// Format "dd/yyyy" with SelectionStart 3 and characters "MM/" becomes "dd/MM/yyyy" with
        /// SelectionStart 6. A negative SelectionStart appends to the end instead.
        /// </summary>
        private void AddSpecifier(DateTimeFormatSpecifier? specifier)
        {
            if (string.IsNullOrEmpty(specifier?.Characters))
            {
                return;
            }

            if (Format == null)
            {
                Format = string.Empty;
            }
            var selectionStart = SelectionStart;

            if (selectionStart >= 0)
            {
                Format = Format.Substring(0, selectionStart) + specifier?.Characters + Format.Substring(selectionStart);
            }
            else
            {
                Format += specifier?.Characters;
            }
            SelectionStart = selectionStart + (specifier?.Characters.Length ?? 0);
        }

        #endregion
    }
}
