/*
 * Holds the default currency formats and the editable list the dialog works on. The first
 * assignment of defaults seeds Formats with cloned copies, and ResetToDefaultsCommand repeats that
 * copy on demand, discarding edits. Because items are cloned, editing Formats never changes the
 * default objects.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
    public class CurrencyFormatsEditorViewModel : ViewModelBase
    {
        public CurrencyFormatsEditorViewModel()
        {
            ResetToDefaultsCommand = new RelayCommand(ResetToDefaults);
        }

        public List<CurrencyFormat> DefaultFormats
        {
            get => Get(() => DefaultFormats);
            set
            {
                // Seeding happens only when Set reports true and Formats is still null. A Formats
                // list assigned before DefaultFormats is therefore kept.
                if (Set(() => DefaultFormats, value) && Formats == null)
                {
                    ResetToDefaults();
                }
            }
        }

        public ICommand ResetToDefaultsCommand { get; }

        public List<CurrencyFormat> Formats
        {
            get => Get(() => Formats);
            set => Set(() => Formats, value);
        }

        private void ResetToDefaults()
        {
            // With no defaults there is nothing to copy, so Formats is cleared instead of keeping
            // stale edits.
            if (DefaultFormats == null)
            {
                Formats = null;
                return;
            }

            var formats = new List<CurrencyFormat>(DefaultFormats.Count);
            // Clone returns object, so each copy is cast back to CurrencyFormat.
            DefaultFormats.ForEach(item => formats.Add((CurrencyFormat) item.Clone()));
            Formats = formats;
        }
    }
}
