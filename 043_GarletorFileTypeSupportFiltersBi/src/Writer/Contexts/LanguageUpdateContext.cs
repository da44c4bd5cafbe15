/*
 * Translates between locale codes and MIF language names. The two language properties must be set
 * before either method runs, since both read IsoAbbreviation without a null check.
 * LanguageNeedsUpdating looks only at the part of the source code before the first hyphen and
 * checks whether a MIF name belongs to that language family. GetTargetLanguageName picks a family
 * the same way, then resolves a regional variant for English, German, French, Portuguese and
 * Chinese. Codes outside the known families map to "NoLanguage". All comparisons are ordinal and
 * case-sensitive.
 */
using System;
using System.Linq;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts
{
    class LanguageUpdateContext
    {
        /// <summary>
        /// Read by GetTargetLanguageName; SourceLanguage below is read by LanguageNeedsUpdating.
        /// </summary>
        public Language TargetLanguage { get; set; }
        public Language SourceLanguage { get; set; }

        /// <summary>
        /// These are the exact MIF language names. They are both matched against file values and
        /// written back, so a change here alters both detection and output.
        /// </summary>
        private const string UsEnglish = "USEnglish";
        private const string UkEnglish = "UKEnglish";
        private const string German = "German";
        private const string SwissGerman = "SwissGerman";
        private const string AustriaGerman = "AustriaGerman";
        private const string French = "French";
        private const string CanadianFrench = "CanadianFrench";
        private const string Spanish = "Spanish";
        private const string Catalan = "Catalan";
        private const string Italian = "Italian";
        private const string Portuguese = "Portuguese";
        private const string Brazilian = "Brazilian";
        private const string Danish = "Danish";
        private const string Dutch = "Dutch";
        private const string Norwegian = "Norwegian";
        private const string Nynorsk = "Nynorsk";
        private const string Finnish = "Finnish";
        private const string Swedish = "Swedish";
        private const string Japanese = "Japanese";
        private const string TraditionalChinese = "TraditionalChinese";
        private const string SimplifiedChinese = "SimplifiedChinese";
        private const string Korean = "Korean";
        private const string Arabic = "Arabic";
        private const string Hebrew = "Hebrew";

        /// <summary>
        /// Checks if the current source file language needs to be updated
        /// </summary>
        /// <param name="sourceFileLanguage">Source MIF file defined language</param>
        /// <returns>True if it requires an update</returns>
        public bool LanguageNeedsUpdating(string sourceFileLanguage)
        {
            // Only the family matters, so a source of "en-GB" still accepts "USEnglish" as a value
            // to replace.
            var isoAbbreviation = SourceLanguage.IsoAbbreviation;

            // Split always returns at least one element, so First never throws here. A code
            // without a hyphen, such as "ja", is used whole.
            var split = isoAbbreviation.Split('-');
            var firstElement = split.First(); 

            // Example: a source of "de-AT" gives "de", so "German", "SwissGerman" and
            // "AustriaGerman" all return true, while "French" returns false.
            switch(firstElement)
            {
                case "en":
                    return sourceFileLanguage == UsEnglish || 
                           sourceFileLanguage == UkEnglish;

                case "de":
                    return sourceFileLanguage == German || 
                           sourceFileLanguage == SwissGerman || 
                           sourceFileLanguage == AustriaGerman;

                case "fr":
                    return sourceFileLanguage == French || 
                           sourceFileLanguage == CanadianFrench;

                case "es":
                    return sourceFileLanguage == Spanish;

                case "ca":
                    return sourceFileLanguage == Catalan;

                case "it":
                    return sourceFileLanguage == Italian;

                case "pt":
                    return sourceFileLanguage == Portuguese || 
                           sourceFileLanguage == Brazilian;

                case "da":
                    return sourceFileLanguage == Danish;

                case "nl":
                    return sourceFileLanguage == Dutch;

                // Both Norwegian codes share the one MIF name, while "nn" has its own.
                case "nb":
                case "no":
                    return sourceFileLanguage == Norwegian;

                case "nn":
                    return sourceFileLanguage == Nynorsk;

                case "fi":
                    return sourceFileLanguage == Finnish;

                case "sv":
                    return sourceFileLanguage == Swedish;

                case "ja":
                    return sourceFileLanguage == Japanese;

                // Both Chinese scripts count as the source family, regardless of the region in the
                // source code.
                case "zh":
                    return sourceFileLanguage == SimplifiedChinese || 
                           sourceFileLanguage == TraditionalChinese;

                case "ko":
                    return sourceFileLanguage == Korean;

                case "ar":
                    return sourceFileLanguage == Arabic;

                case "he":
                    return sourceFileLanguage == Hebrew;

                // Unknown families, and codes written in a different letter case such as "EN-us",
                // fall through to this branch.
                default:
                    // Not found, no update needed
                    return false;
            }
        }

        /// <summary>
        /// Returns an specific target language name used in MIF format.
        /// </summary>
        /// <returns>Target language ID used in MIF files</returns>
        public string GetTargetLanguageName()
        {
            // The target code is used twice: its first segment picks the family, and the full code
            // picks the regional variant.
            var isoAbbreviation = TargetLanguage.IsoAbbreviation;
            var split = isoAbbreviation.Split('-');
            var firstElement = split.First();

            // Example: "pt-BR" gives "pt", and MapPortugese then returns "Brazilian". "it-CH"
            // simply returns "Italian", because that family has no variants.
            switch(firstElement)
            {
                case "en":
                    return MapEnglish(isoAbbreviation);

                case "de":
                    return MapGerman(isoAbbreviation);
                
                case "fr":
                    return MapFrench(isoAbbreviation);

                case "es":
                    return Spanish;

                case "ca":
                    return Catalan;

                case "it":
                    return Italian;

                case "pt":
                    return MapPortugese(isoAbbreviation);

                case "da":
                    return Danish;

                case "nl":
                    return Dutch;

                case "nb":
                case "no":
                    return Norwegian;

                case "nn":
                    return Nynorsk;

                case "fi":
                    return Finnish;

                case "sv":
                    return Swedish;

                case "ja":
                    return Japanese;

                case "zh":
                    return MapChinese(isoAbbreviation);

                case "ko":
                    return Korean;

                case "ar":
                    return Arabic;

                case "he":
                    return Hebrew;

                // The result is written straight into the entity by the caller, so an unsupported
                // target produces this literal value in the file.
                default:
                    // Not found
                    return "NoLanguage";
            }
        }

        /// <summary>
        /// Any English region other than GB, for example "en-AU", falls back to "USEnglish".
        /// </summary>
        private string MapEnglish(string isoAbbreviation)
        {
            switch(isoAbbreviation)
            {
                case "en-US":
                    return UsEnglish;

                case "en-GB":
                    return UkEnglish;

                default:
                    return UsEnglish;
            }
        }
        
        /// <summary>
        /// Regions other than CH and AT, or a bare "de", fall back to "German".
        /// </summary>
        private string MapGerman(string isoAbbreviation)
        {
            switch(isoAbbreviation)
            {
                case "de-DE":
                    return German;

                case "de-CH":
                    return SwissGerman;

                case "de-AT":
                    return AustriaGerman;

                default:
                    return German;
            }
        }

        /// <summary>
        /// Only "fr-CA" gives the Canadian variant; every other French code gives "French".
        /// </summary>
        private string MapFrench(string isoAbbreviation)
        {
            switch(isoAbbreviation)
            {
                case "fr-FR":
                    return French;

                case "fr-CA":
                    return CanadianFrench;

                default:
                    return French;
            }
        }

        /// <summary>
        /// Only "pt-BR" gives "Brazilian"; every other Portuguese code gives "Portuguese".
        /// </summary>
        private string MapPortugese(string isoAbbreviation)
        {
            switch(isoAbbreviation)
            {
                case "pt-PT":
                    return Portuguese;

                case "pt-BR":
                    return Brazilian;

                default:
                    return Portuguese;
            }
        }

        /// <summary>
        /// Unlike the other mappers, this one has no family fallback. A bare "zh", or a code not
        /// listed such as "zh-Hant-TW", returns "NoLanguage".
        /// </summary>
        private string MapChinese(string isoAbbreviation)
        {
            switch(isoAbbreviation)
            {
                case "zh-CHT":
                case "zh-Hant":
                case "zh-HK":
                case "zh-MO":
                case "zh-TW":
                    return TraditionalChinese;

                case "zh-CHS":
                case "zh-CN":
                case "zh-Hans":
                case "zh-Hans-HK":
                case "zh-Hans-MO":
                case "zh-SG":
                    return SimplifiedChinese;

                default:
                    // Not found
                    return "NoLanguage";
            }
        }
    }
}
