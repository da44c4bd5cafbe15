/*
 * Works on arrays of translation units paired with a boolean mask, where a leading unit can serve
 * as context for the unit after it. RemoveExtraContext keeps only the last two entries,
 * GetContextAndContent turns the first two units into separate fragments, and IsBatchTranslation
 * uses the mask to decide whether several segments are translated together.
 */
using System.Linq;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.Core.Bcm.BcmModel;
using CoreLanguageTranslationMemory = Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Helpers
{
    public static class TranslationUnitsHelper
    {
        public static (CoreLanguageTranslationMemory.TranslationUnit[] translationUnits, bool[] mask) RemoveExtraContext(CoreLanguageTranslationMemory.TranslationUnit[] translationUnits, bool[] mask)
        {
            // A null mask, or a mask with at most one entry, leaves both arrays untouched.
            // Otherwise the last two entries of each array are kept, so five units and five flags
            // become units 3 and 4 with their flags. Each array is trimmed by its own length, so
            // the two only line up when they are the same length.
            if (mask == null || mask.Count() <= 1)
            {
                return (translationUnits, mask);
            }

            var trimmedTranslationUnitsArray = translationUnits.Skip(translationUnits.Length - 2).ToArray();
            var trimmedMaskArray = mask.Skip(mask.Length - 2).ToArray();
            return (trimmedTranslationUnitsArray, trimmedMaskArray);
        }

        public static (Fragment? contextFragment, Fragment contentFragment) GetContextAndContent(IBCMConverter bcmConverter, CoreLanguageTranslationMemory.TranslationUnit[] translationUnits)
        {
            // With two or more units, the first becomes the context fragment and the second the
            // content fragment, and any further units are ignored. A single unit gives no context
            // fragment, and an empty array throws at index 0.
            if (translationUnits.Length > 1)
            {
                var contextTu = new[] { translationUnits[0] };
                var contextFragment = bcmConverter.ConvertToFragment(contextTu);

                var contentTu = new[] { translationUnits[1] };
                var contentFragment = bcmConverter.ConvertToFragment(contentTu);

                return (contextFragment, contentFragment);
            }

            var singleTu = new[] { translationUnits[0] };
            var fragment = bcmConverter.ConvertToFragment(singleTu);
            return (null, fragment);
        }

        public static bool IsBatchTranslation(CoreLanguageTranslationMemory.TranslationUnit[] translationUnits, bool[] mask)
        {
            if (mask == null || mask.Length == 0)
            {
                return false;
            }

            // With more than two units the call is a batch unless exactly one flag is true and
            // that flag is the last. For example, [false,false,true] is a single segment, while
            // [true,false,true] is a batch.
            if (translationUnits.Count() > 2)
            {
                // if mask has only one (last) element to true which represents the real source segment to translate
                // in presence of context, it's not a batch translation but a single segment translation.
                if (mask.Count(item => item == true) == 1 && mask.Last() == true)
                    return false;
                return true;
            }

            // With exactly two units the first flag decides the result, and a single unit is never
            // treated as a batch.
            return translationUnits.Count() == 2 && mask[0];
        }


    }
}
