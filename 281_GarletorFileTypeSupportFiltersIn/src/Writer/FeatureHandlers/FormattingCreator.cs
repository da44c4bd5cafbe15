/*
 * Builds the opening "<txsr ...>" tag string for each paragraph part from the paragraph's style
 * metadata and a stack of active formatting and condition entries. FormattingCreator keeps the
 * paragraph style, default character style and paragraph overrides, and delegates the stack to
 * FormattingListManager. The caller pushes and pops entries as start and end tags arrive, then
 * asks for either plain paragraph formatting or custom formatting. Custom formatting picks one of
 * four modes from how many stack entries carry original "full" metadata, then either reuses that
 * metadata or rebuilds the tag from style names minus inherited formatting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;

using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
    internal sealed class FormattingCreator
    {
        private FormattingListManager formatManager;
        private StyleManager styleManager;

        public FormattingCreator(StyleManager styleManager, StyleUpdater styleUpdater)
        {
            this.styleManager = styleManager;
            formatManager = new FormattingListManager(styleManager, styleUpdater);
        }

        public String ParagraphStyle { get; set; }
        public String DefaultCharStyle { get; set; }
        public String ParagraphOverrides { get; set; }

        public Int32 Count
        {
            get { return formatManager.Count(); }
        }

        /// <summary>
        /// Resets all three strings to empty (ParagraphStyle takes the just-emptied
        /// DefaultCharStyle) and empties the entry stack; ParagraphOverrides otherwise survives
        /// until a paragraph start supplies a new value.
        /// </summary>
        internal void Clear()
        {
            DefaultCharStyle = ParagraphOverrides = String.Empty;
            ParagraphStyle = DefaultCharStyle;
            formatManager.Clear();
        }

        internal void AddFormattingToList(WriterPart part)
        {
            formatManager.AddFormattingToList(part);
        }

        internal void RemoveLastFormatting()
        {
            formatManager.RemoveLastFormatting();
        }

        internal void AddConditionToList(WriterPart part)
        {
            formatManager.AddConditionToList(part);
        }

        internal void RemoveLastCondition()
        {
            formatManager.RemoveLastCondition();
        }

        /// <summary>
        /// Ignores the stack entirely; ParagraphOverrides is still appended inside
        /// CreateTxsrDisplayText, so with style "P", default "X" and overrides " a=\"1\"" the
        /// result is &lt;txsr prst="P" crst="o_X" a="1"&gt;.
        /// </summary>
        internal String GetParagraphFormatting()
        {
            return CreateTxsrDisplayText(ParagraphStyle, "o_" + DefaultCharStyle, String.Empty);
        }

        internal String GetCustomFormatting()
        {
            String result = String.Empty;
            String pStyle = ParagraphStyle;
            String cStyle = "o_" + DefaultCharStyle;
            String overrides = String.Empty;

            IFormattingGroup paragraphFormatting = styleManager.GetParagraphFormatting(pStyle);

            // In NoOriginal mode the character style stays the default "o_" name; only the
            // overrides are computed from the stack.
            switch (formatManager.GetFormattingMode())
            {
                case FormattingMode.OriginalOnly:
                    // Returns the stored metadata of the single original entry verbatim; if that
                    // metadata is empty the tag is rebuilt below from the defaults with no
                    // overrides.
                    result = formatManager.GetOriginalMetadata();
                    break;

                case FormattingMode.NoOriginal:
                    overrides = formatManager.GetCharacterOverrides(paragraphFormatting, ParagraphOverrides);
                    break;

                case FormattingMode.OneOriginal:
                    cStyle = formatManager.GetCharacterStyleName();
                    overrides = formatManager.GetCharacterOverrides(paragraphFormatting, ParagraphOverrides);
                    break;

                case FormattingMode.MixedOriginal:
                    cStyle = formatManager.GetCharacterStyleName();
                    overrides = formatManager.GetCharacterOverrides(paragraphFormatting, ParagraphOverrides);
                    break;
            }

            // Every result, whether reused or rebuilt, goes through the language attribute update.
            if (result.Length == 0)
                result = CreateTxsrDisplayText(pStyle, cStyle, overrides);
            result = LanguageManager.UpdateLangAttribute(result, styleManager);

            return result;
        }

        /// <summary>
        /// A missing "overrideParagraphStyle" leaves the previous ParagraphOverrides in place; a
        /// present value gets a leading space so it can be appended straight after the crst
        /// attribute.
        /// </summary>
        internal void SetParagraphMetadata(WriterPart part)
        {
            ParagraphStyle = part.GetMetaData("paragraphStyle");
            DefaultCharStyle = part.GetMetaData("defCharStyle");

            String tmp = part.GetMetaData("overrideParagraphStyle");
            if (tmp != null)
                ParagraphOverrides = " " + tmp;
        }

        /// <summary>
        /// Expects overrides to begin with a space (or be empty), because the format places them
        /// directly after the crst value before the closing "&gt;".
        /// </summary>
        private String CreateTxsrDisplayText(String paragraphStyle, String charStyle, String overrides)
        {
            paragraphStyle = String.Format(CultureInfo.InvariantCulture, "{0}=\"{1}\"", "prst", paragraphStyle);
            charStyle = String.Format(CultureInfo.InvariantCulture, "{0}=\"{1}\"", "crst", charStyle);

            return String.Format(CultureInfo.InvariantCulture, "{0} {1} {2}{3}>",
               "<txsr", paragraphStyle, charStyle, overrides + ParagraphOverrides);
        }
    }
}


namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
    /// <summary>
    /// Keeps formatting and condition entries in one list used as a stack: starts append and ends
    /// remove the last item, so ends must arrive in reverse order of their starts.
    /// </summary>
    internal class FormattingListManager
    {
        private IList<Entities.FormattingContainer> formats;
        /// <summary>
        /// Replaced with a fresh list whenever the character style name or overrides are computed;
        /// Clear does not touch it.
        /// </summary>
        private IList<Entities.FormattingContainer> charStyles;
        private StyleManager styleManager;
        private StyleUpdater styleUpdater;

        public FormattingListManager(StyleManager styleManager, StyleUpdater styleUpdater)
        {
            formats = new List<FormattingContainer>();
            charStyles = new List<FormattingContainer>();
            this.styleManager = styleManager;
            this.styleUpdater = styleUpdater;
        }

        #region Public Methods
        /// <summary>
        /// Counts entries with original metadata: none (including an empty stack) gives NoOriginal;
        /// exactly one gives OriginalOnly when it is the only entry and OneOriginal otherwise, e.g.
        /// three entries with one original; two or more gives MixedOriginal.
        /// </summary>
        public FormattingMode GetFormattingMode()
        {
            Int32 formatCount = formats.Count;
            Int32 originalFormatsCount = formats.Count(f => f.IsOriginalFormatting);

            if (originalFormatsCount == 0)
                return FormattingMode.NoOriginal;
            if (originalFormatsCount == 1)
            {
                if (formatCount == 1)
                    return FormattingMode.OriginalOnly;
                return FormattingMode.OneOriginal;
            }
            return FormattingMode.MixedOriginal;
        }

        /// <summary>
        /// An entry with "full" metadata is original: its formatting and character style name are
        /// parsed from that metadata; otherwise the part's own formatting group is used and no
        /// style name is set.
        /// </summary>
        public void AddFormattingToList(WriterPart part)
        {
            FormattingContainer format = new FormattingContainer(part.TagContent);
            String fullMetadata = part.GetMetaData("full");

            if (fullMetadata != null)
            {
                format.Formatting = FormattingRoutines.CreateFormatting(fullMetadata, styleManager);
                format.MetaData = fullMetadata;
                format.CharStyleName = FormattingRoutines.GetCharacterStyle(fullMetadata);
                format.IsOriginalFormatting = true;
            }
            else
            {
                format.Formatting = part.Formatting;
                format.IsOriginalFormatting = false;
            }
            formats.Add(format);
        }

        /// <summary>
        /// Removes whatever entry is last, formatting or condition alike.
        /// </summary>
        public void RemoveLastFormatting()
        {
            formats.RemoveLast();
        }

        /// <summary>
        /// Conditions enter the stack with an empty formatting group, so they add nothing when
        /// formatting is summed and only contribute to the apCt attribute.
        /// </summary>
        public void AddConditionToList(WriterPart part)
        {
            FormattingContainer conditionEntry = new FormattingContainer(part.TagContent);
            conditionEntry.Formatting = new FormattingGroup();
            conditionEntry.IsOriginalFormatting = false;
            conditionEntry.AppliedCondition = part.GetMetaData("CntSelf");

            formats.Add(conditionEntry);
        }

        public void RemoveLastCondition()
        {
            formats.RemoveLast();
        }

        public void Clear()
        {
            formats.Clear();
        }

        public Int32 Count()
        {
            return formats.Count;
        }

        /// <summary>
        /// Returns the metadata of the first original entry in stack order, or empty when there is
        /// none.
        /// </summary>
        public String GetOriginalMetadata()
        {
            if (formats.Count(f => f.IsOriginalFormatting) > 0)
            {
                return formats.First(f => f.IsOriginalFormatting).MetaData;
            }
            return String.Empty;
        }

        /// <summary>
        /// With one distinct original style its stored name is returned as is; with several, each
        /// name is stripped of its prefix and the style updater creates a combined style whose name
        /// is returned; with none the result is empty.
        /// </summary>
        public String GetCharacterStyleName()
        {
            String charStyleName = String.Empty;
            charStyles = GetCharacterStyles();
            if (charStyles.Count > 0)
            {
                if (charStyles.Count == 1)
                {
                    charStyleName = charStyles[0].CharStyleName;
                }
                else
                {
                    List<String> styleNameList = new List<String>();
                    foreach (FormattingContainer c in charStyles)
                    {
                        styleNameList.Add(StringHelper.RemovePrefix(c.CharStyleName));
                    }

                    charStyleName = styleUpdater.CreateNewStyle(styleNameList);
                }
            }
            return charStyleName;
        }

        /// <summary>
        /// Sums every stack entry's formatting, subtracts the combined formatting of the original
        /// character styles and then the paragraph's formatting, so only properties not already
        /// supplied by those styles become tag attributes; applied conditions are appended last.
        /// </summary>
        public String GetCharacterOverrides(IFormattingGroup paragraphFormatting, String paragraphOverrides)
        {
            charStyles = GetCharacterStyles();

            IFormattingGroup readyToUse = FormattingRoutines.SumFormatting(formats);
            IFormattingGroup charStylesFormatting = FormattingRoutines.SumFormatting(charStyles);

            if (charStylesFormatting != null)
            {
                // remove character styles formatting
                readyToUse = FormattingRoutines.FormattingMinusStyle(readyToUse, charStylesFormatting, true);
            }
            // remove paragraph formatting
            readyToUse = FormattingRoutines.FormattingMinusStyle(readyToUse, paragraphFormatting, true);

            String txsrValues = FormattingRoutines.GetFormattingAttributes(readyToUse, paragraphOverrides);
            String appliedConditions = GetAppliedConditions();
            return txsrValues + appliedConditions;
        }
        #endregion

        #region Private Methods

        private String GetAppliedConditions()
        {
            // Keeps each non-empty condition once, in first-seen order, so nested starts of the
            // same condition produce a single list item.
            IEnumerable<String> conditions = formats.Where(e => !String.IsNullOrEmpty(e.AppliedCondition)).Select(e => e.AppliedCondition).Distinct();
            Int32 conditionsCount = conditions.Count();
            if (conditionsCount> 0)
            {
                String appliedConditions = InxListHelper.GetList(conditions, conditionsCount, 'y', 'o');
                // The leading space lets the attribute be appended directly after the other
                // override attributes.
                return String.Format(CultureInfo.InvariantCulture, " apCt=\"{0}\"", appliedConditions);
            }
            return String.Empty;
        }

        /// <summary>
        /// Collects only original entries, one per style name, with the later occurrence winning
        /// its position: stack styles A, B, A yield B, A.
        /// </summary>
        private List<FormattingContainer> GetCharacterStyles()
        {
            List<FormattingContainer> containers = new List<FormattingContainer>();

            foreach (FormattingContainer format in formats)
            {
                if (format.IsOriginalFormatting)
                {
                    // If the character style is already in the list, 
                    // remove it and add it again with its style formatting.
                    Int32 index = containers.FindIndex(s => s.CharStyleName == format.CharStyleName);
                    if (index != -1)
                        containers.RemoveAt(index);

                    FormattingContainer tmpFormat = format.Clone();
                    // Works on a clone rather than the stack entry, replacing its formatting with
                    // the style's own definition from the style manager so the subtraction above
                    // removes exactly what the style provides.
                    tmpFormat.Formatting = styleManager.GetCharacterFormatting(tmpFormat.CharStyleName);
                    containers.Add(tmpFormat);  
                }
            }
            return containers;
        }
        #endregion
    }
}
