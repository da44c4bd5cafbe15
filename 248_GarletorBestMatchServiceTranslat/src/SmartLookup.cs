/*
 * Narrows a translation mask to units with no confirmation level when smart lookup is enabled in
 * the provider settings, and reports whether any unit is left to translate. With smart lookup off,
 * or with a null mask, the mask is returned unchanged and translation is allowed.
 */
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.BestMatchService.TranslationProvider;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider
{
    internal class SmartLookup
    {
        private readonly BestMatchServiceProviderSettings _setting;
        public SmartLookup(BestMatchServiceProviderSettings setting)
        {
            _setting = setting;
        }

        //If the translation unit matches the criteria (has unconfirmed status) then we can provide with TM translations  
        public bool[] ApplySmartLookupToMask(TranslationUnit[] translationUnits, bool[] mask, out bool canTranslate)
        {
            if (!_setting.IsSmartLookupEnabled || mask == null)
            {
                canTranslate = true;
                return mask;
            }

            return FilterTUs(translationUnits, mask, out canTranslate);
        }

        /// <summary>
        /// Units with ConfirmationLevel.Unspecified keep their mask value, and every other level is
        /// cleared. For example, mask {true, true, false} with levels {Unspecified, another level,
        /// Unspecified} gives {true, false, false} and canTranslate true. translationUnits must be
        /// at least as long as mask.
        /// </summary>
        private bool[] FilterTUs(TranslationUnit[] translationUnits, bool[] mask, out bool canTranslate)
        {
            var filteredMask = new bool[mask.Length];
            for (var translationCursor = 0; translationCursor < mask.Length; ++translationCursor)
            {
                if (translationUnits[translationCursor].ConfirmationLevel == ConfirmationLevel.Unspecified)
                {
                    filteredMask[translationCursor] = mask[translationCursor];
                }
                else
                {
                    filteredMask[translationCursor] = false;
                }
            }

            // An all-false or empty filtered mask gives canTranslate false.
            canTranslate = filteredMask.Count(x => x) > 0;
            return filteredMask;
        }
    }
}
