/*
 * Replaces a translation unit's Unknown origin with TM, leaving any other origin as it is, and
 * stamps its insert date with the local current time.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider
{
    internal static class TranslationUnitExtensions
    {
        public static void SetValidOrigin(this TranslationUnit translationUnit)
        {
            translationUnit.Origin = translationUnit.Origin == TranslationUnitOrigin.Unknown
                ? TranslationUnitOrigin.TM
                : translationUnit.Origin;
            translationUnit.InsertDate = DateTime.Now;
        }
    }
}
