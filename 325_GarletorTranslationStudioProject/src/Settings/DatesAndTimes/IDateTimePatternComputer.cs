/*
 * Declares an internal contract that takes a culture code, its language metadata, a list of custom
 * patterns and a customOnly flag. It returns tuples, each pairing a date resource type and FST
 * with a time resource type and DateTimeFSTEx resource.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageMetadata;
using Garletor.Core.LanguageProcessing;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.LanguagePlatform.Core.Resources;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.DatesAndTimes
{
    interface IDateTimePatternComputer
    {
        List<(LanguageResourceType dateResourceType, FST dateResource, LanguageResourceType timeResourceType, DateTimeFSTEx dateTimeExpResource)> GetDateTimeLanguageResources(CultureCode ci, LanguageMetadata lm, List<string> customPatterns, bool customOnly);
    }
}
