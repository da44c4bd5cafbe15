/*
 * Models one run of elements sharing one set of applied conditions and one character formatting,
 * built from an XmlPart tag. The constructor splits the apCt attribute into an ordered start list
 * and a reversed end list. It builds a formatting description only when the tag departs from the
 * default character style. For the parser, Output nests the elements inside condition markers and
 * formatting tags, moving the tags inward when a hidden-text reference sits at an edge. For the
 * writer, Output wraps elements in txsr/pcnt pairs, breaking the wrapper around elements that are
 * complete txsr references themselves.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    public class ParagraphPart : MetaDataContainer, IParagraphPart, IEnumerable<SimpleObject>
    {
        /// <summary>
        /// This is the raw apCt value, and it is checked for null before being split into lists.
        /// </summary>
        private readonly string AppliedConditions;

        internal ParagraphPart()
        {
            Elements = new List<SimpleObject>();
        }

        internal ParagraphPart(XmlPart part, StyleManager styleManager)
            : this()
        {
            // Starts must be assigned before ends, because GetAppliedConditionsEnds copies
            // AppliedConditionStarts.
            AppliedConditions = StringHelper.AttributeValue(part.Tag.Text, "apCt", false);
            AppliedConditionStarts = GetAppliedConditionsStarts();
            // Ends mirror starts, so [A,B] closes as [B,A]; ConditionsMinimizer may later edit
            // both lists.
            AppliedConditionEnds = GetAppliedConditionsEnds();
            InitFormattingDescription(part.Tag.Text, styleManager);
        }

        public string FullTagContent
        {
            get
            {
                // The "full" entry is set only when a formatting description was built, so this
                // returns whatever GetMetaData gives for an unset key otherwise.
                return GetMetaData("full");
            }
        }
        public TagPairDescription FormattingDescription { get; set; }

        public IParagraph Parent { get; set; }
        public IList<SimpleObject> Elements { get; private set; }
        public IList<string> AppliedConditionStarts { get; private set; }
        public IList<string> AppliedConditionEnds { get; private set; }

        public string CharacterStyle
        {
            get
            {
                return FormattingRoutines.GetCharacterStyle(FullTagContent);
            }
        }

        private bool NeedsFormattingStartBeforeOutput
        {
            get
            {
                // This is false only when there are two or more elements and the first is a
                // reference to hidden text. In that case the start tag is emitted after that
                // element rather than before it.
                return !(Elements.Count > 1 && Elements.First() is Reference && (Elements.First() as Reference).ReferencedObject is HiddenText);
            }
        }

        //<pcnt><c >Surrounded by hidden </c>
        //  <cuft f="UNFORM,C,NOPARA,STRPR">
        //    <txsr fmt="_canDelete" crst="canDelete" fmc="zz" key="6">
        //      <pcnt><cht typ="open"/><c >text.</c><cht typ="close"/></pcnt></txsr></cuft><c >omg.</c></pcnt>
        private bool NeedsFormattingEndAfterOutput
        {
            get
            {
                // This mirrors the start check: with a hidden-text reference last among two or
                // more elements, the end tag is emitted before that element.
                return !(Elements.Count > 1 && Elements.Last() is Reference && (Elements.Last() as Reference).ReferencedObject is HiddenText);
            }
        }

        public void AddElement(SimpleObject element)
        {
            Elements.Add(element);
        }

        public void InsertElement(int index, SimpleObject element)
        {
            Elements.Insert(index, element);
        }

        public void Update()
        {
            foreach (SimpleObject element in Elements)
            {
                element.ParagraphPart = this;
            }
        }

        /// <summary>
        /// Output order is condition starts, formatting start, elements, formatting end, then
        /// condition ends. For [hidden ref, text, hidden ref], this gives starts, ref, fmt start,
        /// text, fmt end, ref, ends.
        /// </summary>
        public void Output(IInxParser parser)
        {
            OutputConditionsStarts(parser);
            if (NeedsFormattingStartBeforeOutput)
            {
                OutputFormattingStart(parser);
            }

            foreach (SimpleObject element in this)
            {
                if (EndFormattingBeforeElement(element))
                {
                    OutputFormattingEnd(parser);
                }
                element.Output(parser);
                if (StartFormattingAfterElement(element))
                {
                    OutputFormattingStart(parser);
                }
            }

            if (NeedsFormattingEndAfterOutput)
            {
                OutputFormattingEnd(parser);
            }
            OutputConditionsEnds(parser);
        }

        public void Output(IInxWriter writer)
        {
            // An empty part writes nothing, not even an empty wrapper.
            if (Elements.Count == 0)
            {
                return;
            }
            string txsr = GetMetaData("txsrTag");
            // The stored txsr tag is font-mapped first, and the mapped text is reused for every
            // wrapper this part opens.
            txsr = writer.FontMappingManager.DoMappingOfTextStyleRange(txsr, writer.StyleManager);

            SimpleObject firstElement = Elements.First();
            SimpleObject lastElement = Elements.Last();
            // A part that begins with a complete txsr reference opens no wrapper, because that
            // reference writes its own.
            if (!IsReferenceTxsr(firstElement))
            {
                OutputNewTxsr(writer, txsr);
            }

            foreach (SimpleObject element in this)
            {
                // For [text, txsr ref, text], the writer emits an opening wrapper, the text, a
                // close, the reference, a reopened wrapper, the text and a final close.
                if (firstElement != element && IsReferenceTxsr(element))
                {
                    //Close txrs
                    CloseTxrs(writer);
                }
                element.Output(writer);
                if (lastElement != element && IsReferenceTxsr(element))
                {
                    //new txsr
                    OutputNewTxsr(writer, txsr);
                }
            }
            if (!IsReferenceTxsr(lastElement))
            {
                CloseTxrs(writer);
            }
        }

        /// <summary>
        /// The close order (pcnt, then txsr) mirrors the open order in OutputNewTxsr.
        /// </summary>
        private static void CloseTxrs(IInxWriter writer)
        {
            writer.Write("</pcnt>");
            writer.Write("</txsr>");
        }

        /// <summary>
        /// A reference counts as a txsr only when its source starts with "&lt;txsr" and ends with
        /// "&lt;/txsr&gt;", compared ordinally.
        /// </summary>
        private static bool IsReferenceTxsr(SimpleObject element)
        {
            Reference reference = element as Reference;
            return reference != null
                && reference.SourceContent.StartsWith("<txsr", System.StringComparison.Ordinal)
                && reference.SourceContent.EndsWith("</txsr>", System.StringComparison.Ordinal);
        }

        private void OutputNewTxsr(IInxWriter writer, string txsr)
        {
            writer.Write(txsr);
            writer.Write("<pcnt>");
            if (IsContentPrefixNeeded())
            {
                writer.Write("c_");
            }
        }

        /// <summary>
        /// Decide if the c_ prefix is needed by considering type of objects in the txsr.
        /// </summary>
        public bool IsContentPrefixNeeded()
        {
            // Only a single-element part can omit the prefix. Two or more elements, or none,
            // always get "c_".
            if (Elements.Count == 1)
            {
                BreakTag breakTag =  Elements[0] as BreakTag;
                if (breakTag != null && breakTag.Type == BreakType.EBreak)
                {
                    return false;
                }
                if (Elements[0] is ESymbol)
                {
                    return false;
                }

                Reference reference = Elements[0] as Reference;
                if (reference != null && reference.SourceContent.StartsWith("e_", System.StringComparison.Ordinal))
                {
                    return false;
                }
            }
            return true;
        }

        public void RemoveCommonFormatting(IFormattingGroup commonFormatting, StyleManager styleManager, string commonCharacterStyle)
        {
            // Parts with no stored full tag never had a description, so there is nothing to
            // reduce.
            string sourceContent = FullTagContent;
            if (sourceContent == null)
            {
                return;
            }
            // Passing the shared formatting and character style lets the regenerated description
            // leave out what the paragraph now carries.
            TagPairDescription newdescription = FormattingRoutines.GenerateFormattingDescription(sourceContent, styleManager, commonFormatting, commonCharacterStyle);
            FormattingDescription = newdescription;
        }

        #region IEnumerable

        public IEnumerator<SimpleObject> GetEnumerator()
        {
            // This indexes Elements directly and re-reads Count each step, so an element added or
            // removed mid-iteration shifts what is yielded instead of throwing.
            for (int index = 0; index < Elements.Count; index++)
            {
                yield return Elements[index];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private static bool IsFormattingCustom(string tagContent, StyleManager styleManager)
        {
            // The formatting is custom when the crst attribute differs from the style manager's
            // default character style, or when the tag has a character override.
            if (StringHelper.AttributeValue(tagContent, "crst", true) != styleManager.DefaultCharStyle)
            {
                return true;
            }
            return FormattingRoutines.ContainsCharacterOverride(tagContent);
        }

        private void InitFormattingDescription(string partTagText, StyleManager styleManager)
        {
            // Non-custom parts keep a null FormattingDescription, so OutputFormattingStart and
            // OutputFormattingEnd emit nothing for them.
            if (IsFormattingCustom(partTagText, styleManager))
            {
                TagPairDescription description = FormattingRoutines.GenerateFormattingDescription(partTagText, styleManager, null, null);
                if (description != null)
                {
                    FormattingDescription = description;
                    SetMetaData("full", partTagText);
                }
            }
        }

        private IList<string> GetAppliedConditionsStarts()
        {
            if (AppliedConditions != null)
            {
                // The value is split on "_o_", keeping order, so the first name is opened first.
                return InxListHelper.GetListElements<string>(AppliedConditions, "_o_");
            }
            return null;
        }

        private IList<string> GetAppliedConditionsEnds()
        {
            if (AppliedConditionStarts == null)
            {
                return null;
            }
            List<string> revertedList = new List<string>( AppliedConditionStarts );
            revertedList.Reverse();
            return revertedList;
        }

        #region output

        private void OutputConditionsStarts(IInxParser parser)
        {
            IList<string> usedConditions = AppliedConditionStarts;
            if (usedConditions == null)
            {
                return;
            }

            for (int i = 0; i < AppliedConditionStarts.Count; i++)
            {
                // Names unknown to ConditionsManager are skipped without output.
                Condition condition = parser.ConditionsManager.GetCondition(usedConditions[i]);
                if (condition != null)
                {
                    condition.OutputConditionStart(parser);
                }
            }
        }

        private void OutputConditionsEnds(IInxParser parser)
        {
            IList<string> usedConditions = AppliedConditionEnds;
            if (usedConditions == null)
            {
                return;
            }
            // Ends are emitted in list order, which after minimizing may no longer be the reverse
            // of the starts.
            for (int i = 0; i < usedConditions.Count; i++)
            {
                Condition condition = parser.ConditionsManager.GetCondition(usedConditions[i]);
                if (condition != null)
                {
                    condition.OutputConditionEnd(parser);
                }
            }
        }

        private void OutputFormattingStart(IInxParser parser)
        {
            if (FormattingDescription != null)
            {
                // Only the start tag carries the formatting group and this part's metadata; the
                // matching end tag at CloseTag has neither.
                IStartTagProperties fmtProp = parser.PropertiesFactory.CreateStartTagProperties(FormattingDescription.FullTag);
                fmtProp.Formatting = FormattingDescription.Formatting;
                fmtProp.DisplayText = FormattingDescription.ShortTag;
                fmtProp.CanHide = FormattingDescription.CanHide;
                CopyMetaDataTo(fmtProp);

                parser.Output.InlineStartTag(fmtProp, true);
            }
        }

        private void OutputFormattingEnd(IInxParser parser)
        {
            if (FormattingDescription != null)
            {
                IEndTagProperties fmtProp = parser.PropertiesFactory.CreateEndTagProperties(FormattingDescription.CloseTag);
                fmtProp.DisplayText = FormattingDescription.ShortTag;
                fmtProp.CanHide = FormattingDescription.CanHide;

                parser.Output.InlineEndTag(fmtProp, true);
            }
        }

        private bool StartFormattingAfterElement(SimpleObject element)
        {
            // This applies only when the first element is hidden text, giving the deferred start
            // tag right after it.
            return !NeedsFormattingStartBeforeOutput && element == Elements.First();
        }

        private bool EndFormattingBeforeElement(SimpleObject element)
        {
            // This applies only when the last element is hidden text, giving the end tag just
            // before it.
            return !NeedsFormattingEndAfterOutput && element == Elements.Last();
        }

        #endregion
    }
}
