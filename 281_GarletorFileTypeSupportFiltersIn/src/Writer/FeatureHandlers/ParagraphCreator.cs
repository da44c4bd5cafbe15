/*
 * Converts the flat list of writer parts for one paragraph into a paragraph object made of
 * paragraph parts, each tagged with a txsr string and holding text, break, reference and symbol
 * elements. CreateParagraph first wraps common paragraph formatting in an inserted tag pair, then
 * dispatches each part by tag type and tag ID to handlers held in a dictionary. Elements are
 * buffered in paragraphElements and flushed into the last paragraph part; two flags decide when a
 * new part must start, and the FormattingCreator stack supplies the txsr string for it. Parts
 * between sort order markers are skipped; isFormattingChanged and isInSortOrder are not reset
 * between calls.
 */
using System;
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;

using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;

using IencParagraph = Garletor.FileTypeSupport.Filters.Inx.Objects.IParagraph;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
    internal sealed class ParagraphCreator
    {
        internal delegate void WriterPartHandler(WriterPart part);
        /// <summary>
        /// Tag IDs absent from this map fall through to AddReferenceElement, which throws when the
        /// part has no source.
        /// </summary>
        private IDictionary<FilterTagsEnum, WriterPartHandler> writerPartHandlers;

        private IInxWriter writer;

        private FormattingCreator formattingCreator;
        private IList<IParagraphPart> paragraphParts;
        private IList<SimpleObject> paragraphElements;

        /// <summary>
        /// isFormattingChanged means the next content needs a new part with freshly computed
        /// formatting; isInParagraphPart means the last paragraph part still takes buffered
        /// elements.
        /// </summary>
        private Boolean isFormattingChanged, isInParagraphPart;
        /// <summary>
        /// True from a SortOrderStart part until the matching SortOrderEnd; everything in between
        /// is dropped.
        /// </summary>
        private Boolean isInSortOrder;


        public ParagraphCreator(IInxWriter writer)
        {
            this.writer = writer;
            formattingCreator = new FormattingCreator(writer.StyleManager, writer.StyleUpdater);
            InitWriterPartHandlers();
        }

        private void InitWriterPartHandlers()
        {
            writerPartHandlers = new Dictionary<FilterTagsEnum, WriterPartHandler>() {
                {FilterTagsEnum.BreakClosed, ProcessBreak},
                {FilterTagsEnum.VariableReference, AddVariableReference},
                {FilterTagsEnum.Ace, AddAce},
                {FilterTagsEnum.CharStart, AddSymbolElement},
                {FilterTagsEnum.SymbolStart, AddFontSymbolElement},
                {FilterTagsEnum.Hyperlink, ProcessHyperlink},
                {FilterTagsEnum.FormattingStart, ProcessFormattingStart},
                {FilterTagsEnum.FormattingEnd, ProcessFormattingEnd},
                {FilterTagsEnum.ParagraphStartClosed, ProcessParagraphStart},
                {FilterTagsEnum.ParagraphEnd, ProcessParagraphEnd},
                {FilterTagsEnum.ConditionStart, ProcessConditionStart},
                {FilterTagsEnum.ConditionEnd, ProcessConditionEnd},
            };
        }

        #region Public Methods

        /// <summary>
        /// Returns null when no paragraph part was produced, for example for an empty list of
        /// parts; the common formatting pair and the break optimizer both rewrite the list before
        /// processing.
        /// </summary>
        public IencParagraph CreateParagraph(IList<WriterPart> parts)
        {
            isInParagraphPart = false;
            ConsiderCommonFormattingForParagraph(parts);

            FormattingAroundBreaksOptimizer.ApplyFormattingAroundBreaks(parts);

            ProcessParts(parts);

            if (paragraphParts.Count > 0)
            {
                IencParagraph paragraph = new Paragraph();
                paragraph.ParagraphParts = paragraphParts;
                if (!String.IsNullOrEmpty(formattingCreator.ParagraphOverrides))
                    paragraph.SetMetaData("overrideParagraphStyle", formattingCreator.ParagraphOverrides);
                return paragraph;
            }
            return null;
        }
        #endregion

        #region Common paragraph formatting

        /// <summary>
        /// Only applies when the first part is a ContextInfo part whose formatting has a
        /// "CommonFormatting" entry listing the shared keys.
        /// </summary>
        private void ConsiderCommonFormattingForParagraph(IList<WriterPart> parts)
        {
            WriterPart paragraphStartPart = (parts.Count > 0) ? parts[0] : null;

            if (paragraphStartPart != null && paragraphStartPart.Formatting != null
                && paragraphStartPart.TagType == TagType.ContextInfo
                && paragraphStartPart.Formatting.Contains("CommonFormatting"))
            {
                String commonFormattingKeys = null;
                // The key list is removed from the clone, leaving only real formatting properties
                // to match against.
                IFormattingGroup paragraphFormatting =
                    paragraphStartPart.Formatting.Clone() as IFormattingGroup;

                commonFormattingKeys = paragraphFormatting["CommonFormatting"].StringValue;
                paragraphFormatting.Remove("CommonFormatting");

                IFormattingGroup commonFormatting = EvaluateCommonParagraphFormatting(paragraphFormatting,
                    commonFormattingKeys);

                if (commonFormatting != null && commonFormatting.Count > 0)
                {
                    // create the custom formatting 
                    WriterPart commonFormattingStart = new WriterPart(TagType.TagPairStart, "<cf>");
                    commonFormattingStart.Formatting = commonFormatting;

                    WriterPart commonFormattingEnd = new WriterPart(TagType.TagPairEnd, "</cf>");

                    // Assumes the paragraph start is the second part and the paragraph end the
                    // last: [ctx, pStart, text, pEnd] becomes [ctx, pStart, <cf>, text, </cf>,
                    // pEnd], so the common formatting is pushed before any content and popped
                    // before the end.
                    parts.Insert(2, commonFormattingStart);
                    parts.Insert(parts.Count - 1, commonFormattingEnd);
                }
            }
        }

        /// <summary>
        /// Keys are separated by '|'; keys the paragraph formatting lacks are ignored, so
        /// "Bold|Size" with only Bold present yields a group holding Bold, and no matches yield
        /// null.
        /// </summary>
        private IFormattingGroup EvaluateCommonParagraphFormatting(IFormattingGroup paragraphFormatting,
            String commonFormattingKeys)
        {
            String[] keys = commonFormattingKeys.Split('|');

            IFormattingGroup commonFormatting = new FormattingGroup();

            foreach (String sKey in keys)
            {
                if (paragraphFormatting.ContainsKey(sKey))
                {
                    commonFormatting.Add(paragraphFormatting[sKey]);
                }
            }
            return (commonFormatting.Count > 0) ? commonFormatting : null;
        }

        #endregion

        #region Tags Processing

        /// <summary>
        /// Resets the element buffers and the formatting state once per paragraph; text and inline
        /// tags open or continue a paragraph part before being handled, while pair tags only change
        /// state through their handlers.
        /// </summary>
        private void ProcessParts(IList<WriterPart> parts)
        {
            paragraphParts = new List<IParagraphPart>();
            paragraphElements = new List<SimpleObject>();
            formattingCreator.Clear();

            foreach(WriterPart part in parts)
            {
                if(IsSortOrderContent(part))
                    continue;

                switch (part.TagType)
                {
                    case TagType.ContextInfo:
                        break;

                    // sort order content should be processed before this case
                    case TagType.Text:
                        NewParagraphPart();
                        ParseTextElement(part.TagContent);
                        break;

                    case TagType.InLineTag:
                        NewParagraphPart();
                        ProcessTag(part);
                        break;

                    default:
                        ProcessTag(part);
                        break;
                }
            }
        }

        private void ProcessTag(WriterPart part)
        {
            WriterPartHandler handler;
            if (writerPartHandlers.TryGetValue(part.TagID, out handler))
            {
                handler(part);
                return;
            }
            AddReferenceElement(part);
        }

        /// <summary>
        /// Starts a part with custom formatting when the stack changed and is not empty, first
        /// flushing pending elements into the open part; when the change left the stack empty, or
        /// no part is open yet, the part gets plain paragraph formatting; otherwise content keeps
        /// going into the current part.
        /// </summary>
        private void NewParagraphPart()
        {
            // take paragraph start + character start
            if (isFormattingChanged && formattingCreator.Count > 0)
            {
                if (isInParagraphPart)
                    AddElementsToParagraphPart();
                AddParagraphPart(formattingCreator.GetCustomFormatting());
                isInParagraphPart = true;
                isFormattingChanged = false;
            }
            // no paragraphPart created yet
            else if (!isInParagraphPart)
            {
                AddParagraphPart(formattingCreator.GetParagraphFormatting());
                isInParagraphPart = true;
                isFormattingChanged = false;
            }
        }

        /// <summary>
        /// Each newline becomes its own U+2028 text element, with the text around it added
        /// separately: "ab\ncd" yields "ab", U+2028, "cd"; zero-length segments are not added.
        /// </summary>
        private void ParseTextElement(String text)
        {
            Int32 index = 0;
            String tmp;

            for (Int32 i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    tmp = StringHelper.Cut(text, index, i - 1);
                    if (tmp.Length > 0)
                        AddTextElement(tmp);
                    AddTextElement('\u2028'.ToString());

                    index = i + 1;
                }
            }

            if (index < text.Length)
                AddTextElement(StringHelper.Cut(text, index, text.Length - 1));
        }

        private void AddTextElement(String text)
        {
            SimpleObject textObject = new Garletor.FileTypeSupport.Filters.Inx.Objects.Simple.Text(text);
            paragraphElements.Add(textObject);
        }

        private void AddBreakElement(Int32 delimiter)
        {
            SimpleObject breakObject = new BreakTag(delimiter);
            paragraphElements.Add(breakObject);
        }

        private void AddBreakElement(String breakType)
        {
            SimpleObject breakObject = new BreakTag(breakType);
            paragraphElements.Add(breakObject);
        }

        /// <summary>
        /// Unmapped tags end up here, and a part with no source stops the whole paragraph with an
        /// InvalidOperationException.
        /// </summary>
        private void AddReferenceElement(WriterPart part)
        {
            String source = Helper.GetSource(part);
            if (source != null)
            {
                SimpleObject referenceObject = new Garletor.FileTypeSupport.Filters.Inx.Objects.Reference(source);
                paragraphElements.Add(referenceObject);
            }
            else
                throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid writer part of {0} type. TagID: {1}. Tag content: {2}", 
                    part.TagType, part.TagID, part.TagContent));
        }

        /// <summary>
        /// Closes the current part before and after the reference, so the variable reference sits
        /// alone in its own paragraph part.
        /// </summary>
        private void AddVariableReference(WriterPart part)
        {
            ClosePreviousParahraphPart();
            NewParagraphPart();
            SimpleObject referenceObject = new Garletor.FileTypeSupport.Filters.Inx.Objects.Reference("e_SPtv" + Helper.GetSource(part));
            paragraphElements.Add(referenceObject);
            ClosePreviousParahraphPart();
            NewParagraphPart();
        }

        private void AddAce(WriterPart part)
        {
            Garletor.FileTypeSupport.Filters.Inx.Objects.Simple.Ace aceObject = new Garletor.FileTypeSupport.Filters.Inx.Objects.Simple.Ace();
            aceObject.Value = StringHelper.AttributeValue(part.TagContent, "value", false);
            paragraphElements.Add(aceObject);
        }

        /// <summary>
        /// A value that does not parse as an integer drops the symbol without error; the number is
        /// cast straight to a Char.
        /// </summary>
        private void AddFontSymbolElement(WriterPart part)
        {
            String fontID = StringHelper.AttributeValue(part.TagContent, "font", false);

            Int32 symbolValue;
            if (Int32.TryParse(StringHelper.AttributeValue(part.TagContent, "value", false), out symbolValue))
            {
                Garletor.FileTypeSupport.Filters.Inx.Objects.Simple.CharSymbol symbolObject = new Garletor.FileTypeSupport.Filters.Inx.Objects.Simple.CharSymbol((Char)symbolValue, fontID);
                paragraphElements.Add(symbolObject);
            }
        }

        private void AddSymbolElement(WriterPart part)
        {
            // Symbols recognised by SpecSymbolManager by this name prefix close the current part,
            // so they start a new one.
            if(SpecSymbolManager.IsEPrefixSymbolName(StringHelper.AttributeValue(part.TagContent, "name", true)))
                ClosePreviousParahraphPart();

            NewParagraphPart();
            SimpleObject symbolObject = SpecSymbolManager.CreateSpecSymbol(StringHelper.AttributeValue(part.TagContent, "name", false));
            // A null symbol adds nothing, but the paragraph part opened above remains.
            if (symbolObject != null)
            {
                paragraphElements.Add(symbolObject);
                if (symbolObject.GetType() == typeof(ESymbol))
                    ClosePreviousParahraphPart();   //EntryThreadSymbol must be in a new paragraphPart
            }
        }

        /// <summary>
        /// Moves pending elements into the last paragraph part, first creating one when none exists
        /// yet, then marks no part as open so the next content decides its own part.
        /// </summary>
        private void AddElementsToParagraphPart()
        {
            if (paragraphParts.Count == 0 && paragraphElements.Count > 0)
                NewParagraphPart();

            foreach (SimpleObject simpleObject in paragraphElements)
                paragraphParts.Last().Elements.Add(simpleObject);

            paragraphElements.Clear();
            // do not add an empty paragraph part right now even if isFormattingChanged
            // This can add paragraph parts with empty content
            isInParagraphPart = false;
        }

        private void AddParagraphPart(String metadata)
        {
            IParagraphPart tmpParagraphPart = new ParagraphPart();
            tmpParagraphPart.SetMetaData("txsrTag", metadata);

            paragraphParts.Add(tmpParagraphPart);
        }

        #region SpecificTagProcessing

        private void ProcessFormattingStart(WriterPart part)
        {
            formattingCreator.AddFormattingToList(part);
            isFormattingChanged = true;
        }

        private void ProcessFormattingEnd(WriterPart part)
        {
            // Closing the current part makes text after the end tag start a part computed from the
            // shortened stack.
            formattingCreator.RemoveLastFormatting();
            ClosePreviousParahraphPart();
        }

        private void ProcessParagraphStart(WriterPart part)
        {
            formattingCreator.SetParagraphMetadata(part);
        }

        private void ProcessParagraphEnd(WriterPart part)
        {
            AddElementsToParagraphPart();
        }

        /// <summary>
        /// A typed break ("type" metadata) is isolated in its own paragraph part; otherwise a
        /// "delim" value is parsed as an integer, which throws on non-numeric text, and a break
        /// with neither only opens a part.
        /// </summary>
        private void ProcessBreak(WriterPart part)
        {
            // check whether a special break tag
            String breakType = part.GetMetaData("type");
            if (!String.IsNullOrEmpty(breakType))
                ClosePreviousParahraphPart();

            NewParagraphPart();

            if (!String.IsNullOrEmpty(breakType))
            {
                AddBreakElement(breakType);
                ClosePreviousParahraphPart();
            }
            else
            {
                String delim = part.GetMetaData("delim");
                if (delim != null)
                {
                    Int32 delimiter = Int32.Parse(delim, CultureInfo.InvariantCulture);
                    AddBreakElement(delimiter);
                }
            }
        }

        /// <summary>
        /// Forcing the flag guarantees the next content starts a new part even when the stack did
        /// not change.
        /// </summary>
        private void ClosePreviousParahraphPart()
        {
            isFormattingChanged = true;
            AddElementsToParagraphPart();
        }

        private void ProcessHyperlink(WriterPart part)
        {
            NewParagraphPart();
            AddReferenceElement(part);

            // The URL from "HLUd" metadata is registered with the writer's URL updater together
            // with the tag content.
            String url = part.GetMetaData("HLUd");
            if (url != null)
                writer.UrlUpdater.AddUrlDestination(url, part.TagContent);
        }
        
        private void ProcessSpecialTag(WriterPart part)
        {
            NewParagraphPart();
            AddReferenceElement(part);
        }

        /// <summary>
        /// The start and end markers themselves also count as sort order content and are skipped.
        /// </summary>
        private Boolean IsSortOrderContent(WriterPart part)
        {
            if(part.TagID == FilterTagsEnum.SortOrderStart)
            {
                isInSortOrder = true;
                return true;
            }
            if(part.TagID == FilterTagsEnum.SortOrderEnd)
            {
                isInSortOrder = false;
                return true;
            }
            return isInSortOrder;
        }

        private void ProcessConditionStart(WriterPart part)
        {
            formattingCreator.AddConditionToList(part);
            isFormattingChanged = true;
        }

        /// <summary>
        /// Mirrors ProcessFormattingEnd: the last stack entry is removed and the current part is
        /// closed.
        /// </summary>
        private void ProcessConditionEnd(WriterPart part)
        {
            formattingCreator.RemoveLastCondition();

            ClosePreviousParahraphPart();
        }
        #endregion

        #endregion
    }
}
