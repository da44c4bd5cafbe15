/*
 * Flips the writing direction of ODF style tags when a translation goes between right-to-left and
 * left-to-right languages. The constructor sorts the source and target languages once, and every
 * later call reads those two flags. Update rewrites style:writing-mode and then mirrors
 * fo:text-align through UpdateAlign. UpdateTableStyle rewrites only the writing mode. When both
 * languages run the same way, neither method changes anything.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer.Merger
{
    internal class BiDiUpdater
    {
        private static readonly string DirectionAttributeValueLR = "lr-tb";
        private static readonly string DirectionAttributeValueRL = "rl-tb";
        private static readonly string DirectionAttributeValuePage = "page";
        private static readonly string AlignAttributeValueStart = "start";
        private static readonly string AlignAttributeValueEnd = "end";
        /// <summary>
        /// Codes must match exactly, so a value such as "ar-SA" is not counted as right-to-left.
        /// </summary>
        private static readonly List<string> BiDiLanguagesList = new List<string> { "ar", "fa", "he", "ur" };

        private bool isSourceLangRL = false;
        private bool isTargetLangRL = false;
        public BiDiUpdater(string sourceLanguage, string targetLanguage)
        {
            isSourceLangRL = BiDiLanguagesList.Contains(sourceLanguage);
            isTargetLangRL = BiDiLanguagesList.Contains(targetLanguage);
        }

        /// <summary>
        /// Returns true only when the writing mode was rewritten. A missing mode or "page" counts
        /// as the old direction, so those values are flipped too. An explicit mode that already
        /// suits the target is left alone, and so is its alignment.
        /// </summary>
        public bool Update(string netLang, TagInfo style)
        {
            bool updated = false;
            // hard-set values as RL or LR
            string value = StringHelper.AttributeValue(style.Text, "style:writing-mode");
            if(isTargetLangRL && !isSourceLangRL)
            {
                 // For example, "lr-tb" becomes "rl-tb" when translating from English to Hebrew.
                 if (value == DirectionAttributeValueLR || value == DirectionAttributeValuePage || string.IsNullOrEmpty(value))
                 {
                     style.Text = StringHelper.ReplaceAttribute(style.Text, "style:writing-mode", DirectionAttributeValueRL);
                     UpdateAlign(style);
                     updated = true;
                 }
            }
            else if (isSourceLangRL && !isTargetLangRL)
            {
                if (value == DirectionAttributeValueRL || value == DirectionAttributeValuePage || string.IsNullOrEmpty(value))
                {
                    style.Text = StringHelper.ReplaceAttribute(style.Text, "style:writing-mode", DirectionAttributeValueLR);
                    UpdateAlign(style);
                    updated = true;
                }
            }

            return updated;
        }

        /// <summary>
        /// Works like Update, but "page" is left unchanged and alignment is not touched.
        /// </summary>
        public void UpdateTableStyle(TagInfo style)
        {
            string value = StringHelper.AttributeValue(style.Text, "style:writing-mode");
            if (isTargetLangRL && !isSourceLangRL)
            {
                if (value == DirectionAttributeValueLR || string.IsNullOrEmpty(value))
                {
                    style.Text = StringHelper.ReplaceAttribute(style.Text, "style:writing-mode", DirectionAttributeValueRL);
                }
            }
            else if (isSourceLangRL && !isTargetLangRL)
            {
                if (value == DirectionAttributeValueRL || string.IsNullOrEmpty(value))
                {
                    style.Text = StringHelper.ReplaceAttribute(style.Text, "style:writing-mode", DirectionAttributeValueLR);
                }
            }
        }

        /// <summary>
        /// Compares against the value read before any replacement. This keeps the two checks from
        /// chaining: an "end" that becomes "start" is not turned back into "end" by the second
        /// test.
        /// </summary>
        private void UpdateAlign(TagInfo style)
        {
            string value = StringHelper.AttributeValue(style.Text, "fo:text-align");
            if (isTargetLangRL)
            {
                if (value == AlignAttributeValueEnd)
                {
                    style.Text = StringHelper.ReplaceAttribute(style.Text, "fo:text-align", AlignAttributeValueStart);
                }

                // When the target is right-to-left, a missing alignment is treated like "start"
                // and set to "end".
                if (string.IsNullOrEmpty(value) || value == AlignAttributeValueStart)
                {
                    style.Text = StringHelper.ReplaceAttribute(style.Text, "fo:text-align", AlignAttributeValueEnd);
                }
            }
            else
            {
                // When the target is left-to-right, start and end are swapped, and a missing
                // alignment is left as it is.
                if (value == AlignAttributeValueEnd)
                {
                    style.Text = StringHelper.ReplaceAttribute(style.Text, "fo:text-align", AlignAttributeValueStart);
                }
                if (value == AlignAttributeValueStart)
                {
                    style.Text = StringHelper.ReplaceAttribute(style.Text, "fo:text-align", AlignAttributeValueEnd);
                }
            }
        }
    }
}
