/*
 * Option list for word-count break flags with inverted meaning: an option is checked when its flag
 * is absent from the value. The result starts from all four break flags and clears each checked
 * one. For example, checking only the hyphen option gives BreakOnDash | BreakOnApostrophe |
 * BreakOnTag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Controls.Options
{
    public class WordCountFlagsSelectorViewModel : OptionsViewModel<WordCountFlags>
    {
        /// <summary>
        /// The four flags offered as options; the result holds only bits from this set, so other
        /// bits in the value given to SetSelectedValues aren't carried over.
        /// </summary>
        internal const WordCountFlags AllFlags = WordCountFlags.BreakOnDash |
                                                 WordCountFlags.BreakOnApostrophe |
                                                 WordCountFlags.BreakOnHyphen |
                                                 WordCountFlags.BreakOnTag;

        public WordCountFlagsSelectorViewModel(WordCountFlags selected)
        {
            Initialize();
            SetSelectedValues(selected);
        }

        public override List<(string, WordCountFlags)> GenerateTextMappings()
        {
            return new List<(string, WordCountFlags)>
            {
                (StringResources.WordCountFlags_BreakOnHyphen, WordCountFlags.BreakOnHyphen),
                (StringResources.WordCountFlags_BreakOnDash, WordCountFlags.BreakOnDash),
                (StringResources.WordCountFlags_BreakOnTag, WordCountFlags.BreakOnTag),
                (StringResources.WordCountFlags_BreakOnApostrophe, WordCountFlags.BreakOnApostrophe)
            };
        }

        protected override WordCountFlags GetSelectedValues(ObservableCollection<OptionViewModel<WordCountFlags>> selectedOptions)
        {
            var selectedFlags = AllFlags;

            // A null selection returns all four flags.
            if (selectedOptions == null)
            {
                return selectedFlags;
            }

            foreach (var flag in selectedOptions)
            {
                // XOR clears the flag of each selected option; the same option listed twice would
                // set its flag again.
                selectedFlags ^= flag.Model;
            }

            return selectedFlags;
        }

        public override bool IsSelected(WordCountFlags model, OptionViewModel<WordCountFlags> option)
        {
            // Inverted test: checked means the break flag is not set.
            return !model.HasFlag(option.Model);
        }
    }
}
