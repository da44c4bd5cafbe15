/*
 * Converts between .NET cultures and the language and country codes used in ODF style attributes,
 * and rewrites those attributes in style tag text for a target language. A static constructor
 * fills two override tables once, before the class is first used. NetToOdf checks its table and
 * otherwise splits the culture's IETF tag. OdfToNet checks a smaller reverse table and otherwise
 * looks up the culture by tag. An instance takes the target language pair from the styles manager
 * when it is built, and ReplaceLanguage then picks the plain, Asian or complex attribute set from
 * the target culture's two-letter code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;
using Garletor.FileTypeSupport.Filters.Odf.Writer;

namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
    internal class LanguageUtils
    {
        /// <summary>
        /// Overrides for cultures whose ODF pair is not taken from the IETF tag; keys are matched
        /// by CultureInfo equality.
        /// </summary>
        private static Dictionary<CultureInfo, KeyValuePair<string, string>> netToOdfMap;
        /// <summary>
        /// ODF language code to .NET language name, checked before any culture lookup in OdfToNet.
        /// </summary>
        private static Dictionary<string, string> odfToNetMap;

        /// <summary>
        /// Both values are cached once in the constructor and stay null when NetToOdf gives no
        /// pair, which happens for a null target language.
        /// </summary>
        private string targetLanguageAttributeValue;
        private string targetCountryAttributeValue;

        private StylesManager styleManager;
        private StylesUpdater styleUpdater;

        static LanguageUtils()
        {
            // Init netToOdfMap dictionary
            netToOdfMap = new Dictionary<CultureInfo, KeyValuePair<string, string>>();
            // Each entry here replaces the tag-splitting fallback in NetToOdf; for example
            // sr-Latn-CS gives ("sh", "RS") instead of ("sr", "Latn-CS").
            AddCulture("az-Latn-AZ",
                new KeyValuePair<string, string>("az", "AZ"));
            AddCulture("sr-Latn-CS",
                new KeyValuePair<string, string>("sh", "RS"));
            AddCulture("az-Cyrl-AZ",
                new KeyValuePair<string, string>("az", "cyrillic"));
            AddCulture("en-029",
                new KeyValuePair<string, string>("en", "BS"));
            AddCulture("sr-Cyrl-BA",
                new KeyValuePair<string, string>("sr", "YU"));
            AddCulture("fil-PH",
                new KeyValuePair<string, string>("tl", "PH"));
            // Three cultures share the same pair, so the pair alone cannot tell them apart.
            AddCulture("iu-Latn-CA",
                new KeyValuePair<string, string>("zxx", "none"));
            AddCulture("moh-CA",
                new KeyValuePair<string, string>("zxx", "none"));
            AddCulture("arn-CL",
                new KeyValuePair<string, string>("zxx", "none"));
            AddCulture("sr-Latn-BA",
                new KeyValuePair<string, string>("sh", "YU"));
            AddCulture("quz-EC",
                new KeyValuePair<string, string>("qu", "EC"));
            AddCulture("quz-BO",
                new KeyValuePair<string, string>("qul", "BO"));
            AddCulture("bs-Latn-BA",
                new KeyValuePair<string, string>("bs", "BA"));
            AddCulture("sr-Cyrl-CS",
                new KeyValuePair<string, string>("sh", "RS"));
            AddCulture("hr-BA",
                new KeyValuePair<string, string>("hr", "HR"));
            AddCulture("syr-SY",
                new KeyValuePair<string, string>("ar", "SY"));

            // Init odfToNetMap dictionary
            odfToNetMap = new Dictionary<string, string>();
            // Values are bare language names rather than full culture names; for example "qul",
            // "quh" and "qu" all give "quz".
            odfToNetMap.Add("bs", "bs");
            odfToNetMap.Add("qul", "quz");
            odfToNetMap.Add("quh", "quz");
            odfToNetMap.Add("qu", "quz");
            odfToNetMap.Add("sh", "sr");
            odfToNetMap.Add("tn", "tn");
            odfToNetMap.Add("mi", "arn");
            odfToNetMap.Add("zh", "zh");
        }

        /// <summary>
        /// A culture the runtime does not know (Mono lacks several of the older names) is left out
        /// of the map.
        /// </summary>
        private static void AddCulture(string name, KeyValuePair<string, string> odfLanguage)
        {
            try
            {
                // A duplicate key would make Add throw ArgumentException, which this catch does
                // not handle.
                netToOdfMap.Add(new CultureInfo(name), odfLanguage);
            }
            catch (CultureNotFoundException)
            {
            }
        }

        public LanguageUtils(StylesManager styleManager, StylesUpdater styleUpdater)
        {
            this.styleUpdater = styleUpdater;
            this.styleManager = styleManager;

            // NetToOdf is called up to three times with the same culture, and each call gives the
            // same pair.
            if (LanguageUtils.NetToOdf(styleManager.TargetLanguage).HasValue)
            {
                this.targetLanguageAttributeValue = NetToOdf(styleManager.TargetLanguage).Value.Key;
                this.targetCountryAttributeValue = NetToOdf(styleManager.TargetLanguage).Value.Value;
            }
            else
            {
                this.targetLanguageAttributeValue = null;
                this.targetCountryAttributeValue = null;
            }
        }

        /// <summary>
        /// Returns the ODF representation (language and country code) of a .NET <code>CultureInfo</code>
        /// </summary>
        public static KeyValuePair<string, string>? NetToOdf(CultureInfo netLanguage)
        {
            // A null culture gives no pair instead of throwing.
            if (netLanguage == null)
            {
                return null;
            }

            if (netToOdfMap.ContainsKey(netLanguage))
            {
                // The pairs added in the static constructor all have a country, so this branch
                // returns null only for an entry without one.
                if (netToOdfMap[netLanguage].Value == null)
                {
                    return null;
                }
                else
                {
                    return netToOdfMap[netLanguage];
                }
            }
            else
            {
                // The text after the first hyphen becomes the country. "de-DE" gives ("de", "DE")
                // and "zh-Hans-CN" gives ("zh", "Hans-CN"). A neutral "de" has no hyphen, so
                // IndexOf returns -1 and the whole tag is used, giving ("de", "de").
                int indexOfLocanageCodeStart = netLanguage.IetfLanguageTag.IndexOf('-');
                return new KeyValuePair<string, string>(netLanguage.TwoLetterISOLanguageName,
                    netLanguage.IetfLanguageTag.Substring(indexOfLocanageCodeStart + 1,
                        netLanguage.IetfLanguageTag.Length - indexOfLocanageCodeStart - 1));
            }
        }

        /// <summary>
        /// Checks whether the source language requires asian font
        /// </summary>
        public static bool IsAsian(CultureInfo sourceLanguage)
        {
            // Only the two-letter code is checked, so every regional variant of these languages
            // counts as Asian.
            switch (sourceLanguage.TwoLetterISOLanguageName) {
                case "zh":
                case "ja":
                case "ko":
                    return true;
                default :
                    return false;
            }
        }

        /// <summary>
        /// Returns the .NET name of the language whose odf representation is the parameter value"
        /// </summary>
        public static string OdfToNet(string odfLanguage)
        {
            // A null code makes ContainsKey throw ArgumentNullException. Unmapped codes return the
            // full culture name, so "de-DE" gives "de-DE".
            if (odfToNetMap.ContainsKey(odfLanguage))
            {
                return odfToNetMap[odfLanguage];
            }
            else
            {
                try
                {
                    // CultureNotFoundException derives from ArgumentException, so an unknown tag
                    // is caught below and gives null.
                    CultureInfo cultureOfODFLanguage = CultureInfo.GetCultureInfoByIetfLanguageTag(odfLanguage);
                    return cultureOfODFLanguage.Name;
                }
                catch (ArgumentException )
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Checks whether the source language requires complex font
        /// </summary>
        public static bool IsComplex(CultureInfo sourceLanguage)
        {
            // A culture matching neither this list nor the Asian one is treated as needing the
            // default font attributes.
            switch (sourceLanguage.TwoLetterISOLanguageName)
            {
                case "am":
                case "ar":
                case "as":
                case "bn":
                case "gu":
                case "he":
                case "hi":
                case "kn":
                case "km":
                case "lo":
                case "ml":
                case "mr":
                case "ne":
                case "or":
                case "pa":
                case "sa":
                case "si":
                case "ta":
                case "te":
                case "th":
                case "bo":
                case "ur":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Replaces the language and country attributes in the tag content depending on the font
        /// for the target language ('language' and 'country' properties, 'asian' language and 
        /// country properties or 'complex' language and country properties)
        /// </summary>
        public string ReplaceLanguage(string textTagContent, CultureInfo targetLanguage)
        {
            // The values written are the ones cached in the constructor; the targetLanguage
            // argument only decides which attribute pair gets rewritten.
            bool asianFont = LanguageUtils.IsAsian(targetLanguage);
            bool complexFont = LanguageUtils.IsComplex(targetLanguage);
            bool defaultFont = !asianFont && !complexFont;
            if (defaultFont)
            {
                textTagContent = StringHelper.ReplaceAttribute(textTagContent, "fo:language",
                    targetLanguageAttributeValue);
                textTagContent = StringHelper.ReplaceAttribute(textTagContent, "fo:country",
                    targetCountryAttributeValue);
            }
            else
            {
                // The Asian and complex lists share no code, so in practice at most one of these
                // two blocks runs.
                if (asianFont)
                {
                    textTagContent = StringHelper.ReplaceAttribute(textTagContent, "style:language-asian",
                        targetLanguageAttributeValue);
                    textTagContent = StringHelper.ReplaceAttribute(textTagContent, "style:country-asian",
                        targetCountryAttributeValue);
                }

                if (complexFont)
                {
                    textTagContent = StringHelper.ReplaceAttribute(textTagContent, "style:language-complex",
                        targetLanguageAttributeValue);
                    textTagContent = StringHelper.ReplaceAttribute(textTagContent, "style:country-complex",
                        targetCountryAttributeValue);
                }
            }
            // The same two values are written whichever attribute pair is chosen.
            return textTagContent;
        }
    }

    /// <summary>
    /// This class extends .Net's List class with some useful sequence functionality like Last() and RemoveLast().
    /// We need a Stack that can also be queried in the same way as a list at arbitrary indexes.
    /// </summary>
    internal static class ListExtension
    {
        /// <summary>
        /// On an empty list the index is -1, so RemoveAt throws ArgumentOutOfRangeException.
        /// </summary>
        public static void RemoveLast<T>(this List<T> list)
        {
            list.RemoveAt(list.Count - 1);
        }

        /// <summary>
        /// Calls on a List&lt;T&gt; bind here rather than to Enumerable.Last, because List&lt;T&gt;
        /// is more specific. Unlike Enumerable.Last, an empty list returns default(T), so for value
        /// types an empty list and a stored zero look alike.
        /// </summary>
        public static T Last<T>(this List<T> list)
        {
            if (list.Count > 0)
            {
                return list[list.Count - 1];
            }
            else
            {
                return default(T);
            }
        }
        /// <summary>
        /// Elements are compared in order with Equals, so a null element in the first list throws
        /// NullReferenceException, and the same element order is required.
        /// </summary>
        public static bool IsEqual<T>(this List<T> list, List<T> listToCompare)
        {
            if (list.Count != listToCompare.Count)
            {
                return false;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (!list[i].Equals(listToCompare[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Moves one or more items from one position to another
        /// </summary>
        /// <param name="indexStart">The index of the first item in the list to move</param>
        /// <param name="indexEnd">The index of the last item in the list to move</param>
        /// <param name="targetPosition">The index of the list where the items will be moved</param>
        public static void MoveItems<T>(this List<T> list, int indexStart, int indexEnd, int targetPosition)
        {
            // This check runs before validation, so a call with targetPosition equal to indexStart
            // returns silently even when the other arguments are out of range.
            if (targetPosition == indexStart)
            {
                return;
            }

            // targetPosition may equal list.Count, which moves the block to the end. A target
            // inside the moved range is rejected.
            if (indexStart > indexEnd || indexStart < 0 || indexEnd >= list.Count ||
                targetPosition < 0 || targetPosition > list.Count ||
                (targetPosition >= indexStart && targetPosition <= indexEnd))
            {
                throw new ArgumentException("Invalid argument values.");
            }

            // The block is copied before it is removed, so the removal shifts every later index
            // down by the block's length.
            List<T> indexedItems = list.GetRange(indexStart, indexEnd - indexStart + 1);
            list.RemoveRange(indexStart, indexEnd - indexStart + 1);

            // Later targets are shifted back by the block length, so the items land before the
            // element that was at targetPosition. For [a,b,c,d,e] with indexes 1..2 and target 4:
            // removing gives [a,d,e], the target becomes 2, and the result is [a,d,b,c,e]. With
            // target 0 the result is [b,c,a,d,e].
            int correctTargetPosition =
                targetPosition < indexStart ? targetPosition : targetPosition - indexedItems.Count;
            list.InsertRange(correctTargetPosition, indexedItems);
        }

    }
}
