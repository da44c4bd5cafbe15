/*
 * Option list for the built-in recognizer flags. An option is checked when the given recognizers
 * contain its flag, and the result is the bitwise OR of the selected options' Values, starting
 * from RecognizeNone. The constructor builds the options first and then applies the given
 * recognizers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Controls.Options
{
    public class RecognizersSelectorViewModel : OptionsViewModel<BuiltinRecognizers>
    {
        public RecognizersSelectorViewModel(BuiltinRecognizers recognizers)
        {
            Initialize();
            SetSelectedValues(recognizers);
        }

        /// <summary>
        /// List order is the display order of the options.
        /// </summary>
        public override List<(string, BuiltinRecognizers)> GenerateTextMappings()
        {
            return new List<(string, BuiltinRecognizers)>
            {
                (StringResources.Recognizers_RecognizeDates, BuiltinRecognizers.RecognizeDates),
                (StringResources.Recognizers_RecognizeTimes, BuiltinRecognizers.RecognizeTimes),
                (StringResources.Recognizers_RecognizeNumbers, BuiltinRecognizers.RecognizeNumbers),
                (StringResources.Recognizers_RecognizeAcronyms, BuiltinRecognizers.RecognizeAcronyms),
                (StringResources.Recognizers_RecognizeVariables, BuiltinRecognizers.RecognizeVariables),
                (StringResources.Recognizers_RecognizeMeasurements, BuiltinRecognizers.RecognizeMeasurements),
                (StringResources.Recognizers_RecognizeAlphanumeric, BuiltinRecognizers.RecognizeAlphaNumeric)
            };
        }

        protected override BuiltinRecognizers GetSelectedValues(ObservableCollection<OptionViewModel<BuiltinRecognizers>> selectedOptions)
        {
            var recognizers = BuiltinRecognizers.RecognizeNone;

            // A null selection gives RecognizeNone.
            if (selectedOptions == null)
            {
                return recognizers;
            }

            foreach (var flag in selectedOptions)
            {
                // Value is the flag's integer from ConvertModelToValue, so selecting Dates and
                // Numbers yields RecognizeDates | RecognizeNumbers.
                recognizers |= (BuiltinRecognizers)flag.Value;
            }

            return recognizers;
        }

        public override bool IsSelected(BuiltinRecognizers model, OptionViewModel<BuiltinRecognizers> option)
        {
            // HasFlag is true only when every bit of the option's flag is set in model.
            return model.HasFlag(option.Model);
        }
    }
}
