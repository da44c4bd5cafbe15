/*
 * Defines the placeholder tag texts for soft and non-breaking hyphens, their display text, and the
 * escaped forms Excel stores for them. HyphenTags maps each placeholder content to a pair whose
 * Item1 is the display text and whose Item2 is the Excel form.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Constants
{
    internal static class SpecialCharactersConstants
    {
        public const string SoftHyphenPlaceholderContent = @"<char name=""softbreakhyphen""/>";
        public const string NoBreakHyphenPlaceholderContent = @"<char name=""nonbreakhyphen""/>";

        private const string SoftHyphenDisplayText = @"¬";
        private const string NoBreakHyphenDisplayText = @"‑";

        public const string SoftHyphenExcel = "_x001F_"; //00AC, see https://support.microsoft.com/en-us/help/147421/description-of-a-nonprinting-character-that-is-used-to-break-lines-in
        public const string NoBreakHyphenExcel = "_x001E_";

        /// <summary>
        /// The keys are the exact placeholder strings, so a lookup needs identical quoting and
        /// spacing.
        /// </summary>
        public static readonly Dictionary<string, Tuple<string, string>> HyphenTags = new Dictionary<string, Tuple<string, string>>
        {
            {SoftHyphenPlaceholderContent, new Tuple<string, string>(SoftHyphenDisplayText, SoftHyphenExcel)},
            {NoBreakHyphenPlaceholderContent, new Tuple<string, string>(NoBreakHyphenDisplayText, NoBreakHyphenExcel)},
        };
    }
}
