/*
 * Turns the AppliedConditions attribute of character style ranges into paired <cnt and </cnt>
 * items in a shared list of IcmlParts, then tidies those pairs. CheckState is fed each parsed
 * item. When a range's conditions differ from the ones currently open, it closes the open
 * conditions in reverse order and opens the new ones; paragraph ends and hyperlink source ends
 * close everything. Open conditions are tracked per nesting level, so a level opened by a nested
 * structure or a hyperlink source starts with none open. MoveTags later merges close/reopen pairs
 * of the same condition and lets a reopened condition span a run of others.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    internal sealed class ConditionsHandler : IParserFeatureHandler
    {
        #region Private members

        /// <summary>
        /// Shared output buffer: condition tags are added to it as items arrive, and MoveTags
        /// rewrites it in place.
        /// </summary>
        private readonly List<IcmlParts> list;
        /// <summary>
        /// One Conditions entry per open nesting level, used as a stack; the entry for the current
        /// level sits at index paragraphLevel - 1.
        /// </summary>
        private readonly List<Conditions> conditionsList;
        /// <summary>
        /// Number of open levels. It is 1 after the constructor, so the current-level accessors
        /// have an entry to index as long as opens and closes stay balanced.
        /// </summary>
        private int paragraphLevel;

        /// <summary>
        /// Per-level state: the raw AppliedConditions string last opened, and the names opened for
        /// it with the innermost on top.
        /// </summary>
        private class Conditions
        {
            public Conditions()
            {
                LastConditions = null;
                ConditionsStack = new Stack<string>();
            }

            public string LastConditions { get; set; }
            public Stack<string> ConditionsStack { get; set; }
        }

        #endregion

        #region Constructors

        public ConditionsHandler(List<IcmlParts> list)
        {
            this.list = list;
            paragraphLevel = 0;
            conditionsList = new List<Conditions>();
            // Opens the first level so LastConditions and LastConditionsStack are valid before any
            // item arrives.
            LevelOpenNew();
        }

        #endregion

        #region Public members

        public bool NeedDelay
        {
            // Condition tags are inserted as items arrive, so this handler never asks the parser
            // to hold items back.
            get { return false; }
        }

        private string LastConditions
        {
            get { return conditionsList[paragraphLevel - 1].LastConditions; }
            set { conditionsList[paragraphLevel - 1].LastConditions = value; }
        }

        private Stack<string> LastConditionsStack
        {
            get { return conditionsList[paragraphLevel - 1].ConditionsStack; }
        }

        public void CheckState(IcmlParts item)
        {
            if (item.Tag.IcmlTag == IcmlTags.CharacterStyleRangeStart)
            {
                // ApplyConditions has already closed the previous conditions and returns true only
                // for a new non-empty value, so tags are written only when the conditions change.
                string itemConditions = StringHelper.AttributeValue(item.Tag.Text, "AppliedConditions");
                if (ApplyConditions(itemConditions))
                {
                    AddConditionsToBuffer(itemConditions);
                }
            }

            if (item.Tag.IcmlTag == IcmlTags.ParagraphStyleRangeEnd || item.Tag.IcmlTag == IcmlTags.HyperlinkTextSourceEnd)
            {
                // This must run before LevelClose below. A hyperlink source end both closes
                // conditions and drops the level, and the end tags are taken from that level's
                // stack.
                ApplyConditions(null);
            }

            if (item.IsLevelOpen || item.Tag.IcmlTag == IcmlTags.HyperlinkTextSourceStart)
            {
                LevelOpenNew();
            }

            if (item.IsLevelClose || item.Tag.IcmlTag == IcmlTags.HyperlinkTextSourceEnd)
            {
                LevelClose();
            }
        }

        public void MoveTags(bool isEnded)
        {
            if (list.Count < 2)
                return;

            // The flag is set when either pass changed the list. A final FirstOptimization then
            // merges pairs that SecondOptimization made adjacent.
            bool secondOptimization = false;
            while (FirstOptimization()) secondOptimization = true;
            while (SecondOptimization()) secondOptimization = true;
            if (secondOptimization)
                FirstOptimization();
        }

        /// <summary>
        /// Removes each pair of neighbouring items with the same non-null CntFullName, such as
        /// &lt;/cnt&gt; A followed by &lt;cnt A, so a condition closed and reopened at once stays
        /// open. It returns whether anything was removed, so MoveTags can repeat it until nothing
        /// changes.
        /// </summary>
        private bool FirstOptimization()
        {
            IcmlParts prevCnt = null;
            bool increased = false;
            for (int index = 0; index < list.Count; index++)
            {
                var cnt = list[index];
                if (prevCnt != null && prevCnt.GetMetaData("CntFullName") != null && prevCnt.GetMetaData("CntFullName") == cnt.GetMetaData("CntFullName"))
                {
                    list.RemoveAt(index); //removing </cnt> tag
                    list.RemoveAt(index - 1); //removing <cnt> tag
                    // Stepping back two and clearing prevCnt makes the scan resume at the item
                    // that slid into the freed slot. That item becomes the new prevCnt without
                    // being compared to its predecessor.
                    index--;
                    index--;
                    prevCnt = null;
                    increased = true;
                    continue;
                }
                prevCnt = cnt;
            }
            return increased;
        }


        /// <summary>
        /// Finds a &lt;/cnt&gt; X directly followed by a run of &lt;cnt tags that contains &lt;cnt
        /// X again. If the closing tags after X's matching &lt;/cnt&gt; mirror the tags in between,
        /// X is kept open across them. Example: [&lt;/cnt A&gt;, &lt;cnt B&gt;, &lt;cnt A&gt;,
        /// text, &lt;/cnt A&gt;, &lt;/cnt B&gt;] gives tagsCount 1, and &lt;cnt B&gt; mirrors
        /// &lt;/cnt B&gt;. The list becomes [&lt;cnt B&gt;, text, &lt;/cnt B&gt;, &lt;/cnt A&gt;],
        /// so the earlier A range continues and B nests inside it.
        /// </summary>
        private bool SecondOptimization()
        {
            IcmlParts prevCnt = null;
            bool increased = false;
            for (int levelPosition = 0; levelPosition < list.Count; levelPosition++)
            {
                var cnt = list[levelPosition];
                if (prevCnt != null && prevCnt.Tag.Text == "</cnt>" && cnt.Tag.Text == "<cnt")
                {
                    IcmlParts equalCnt = null;
                    int equalCntSearchPosition = levelPosition + 1;
                    // The search stops at the first item that is not a <cnt tag, so only the run
                    // of openings right after the close is considered.
                    while (equalCntSearchPosition < list.Count)
                    {
                        equalCnt = list[equalCntSearchPosition];
                        if (equalCnt.Tag.Text == "<cnt")
                        {
                            if (prevCnt.GetMetaData("CntFullName") == equalCnt.GetMetaData("CntFullName"))
                                break;
                            else equalCnt = null;
                        }
                        else
                        {
                            equalCnt = null;
                            break;
                        }
                        equalCntSearchPosition++;
                    }

                    if (equalCnt != null)
                    {
                        IcmlParts equalCntEnd = null;
                        int equalCntEndSearchPosition = equalCntSearchPosition + 1;
                        while (equalCntEndSearchPosition < list.Count)
                        {
                            equalCntEnd = list[equalCntEndSearchPosition];
                            if (equalCntEnd.Tag.Text == "</cnt>")
                            {
                                if (equalCnt.GetMetaData("CntFullName") == equalCntEnd.GetMetaData("CntFullName"))
                                    break;
                            }

                            equalCntEnd = null;
                            equalCntEndSearchPosition++;
                        }

                        if (equalCntEnd != null)
                        {
                            // Number of <cnt tags between the close and the reopen. Each must be
                            // matched, in mirror order, by a </cnt> right after equalCntEnd, so
                            // the move keeps the pairs nested.
                            int tagsCount = equalCntSearchPosition - levelPosition;
                            bool equalText = true;
                            for (int i = 1; i < tagsCount + 1; i++)
                            {
                                if (!(list[equalCntSearchPosition - i].Tag.Text == "<cnt"
                                      && list[equalCntEndSearchPosition + i].Tag.Text == "</cnt>"
                                      && list[equalCntSearchPosition - i].GetMetaData("CntFullName") ==
                                      list[equalCntEndSearchPosition + i].GetMetaData("CntFullName")))
                                {
                                    equalText = false;
                                    break;
                                }
                            }
                            if (equalText)
                            {
                                // The insert comes first, at the index just past the mirrored
                                // closing tags. The removals then go from the highest index down
                                // so the lower indices stay valid.
                                list.Insert(equalCntEndSearchPosition + tagsCount + 1, equalCntEnd);
                                list.RemoveAt(equalCntEndSearchPosition);
                                list.RemoveAt(equalCntSearchPosition);
                                list.RemoveAt(levelPosition - 1);
                                // Backs up because the items before levelPosition shifted after
                                // the removal of the earlier close tag.
                                levelPosition--;
                                levelPosition--;
                                increased = true;
                            }
                        }
                    }
                }
                prevCnt = cnt;
            }
            return increased;
        }
        #endregion

        #region Private members
        
        /// <summary>
        /// Closes every condition open on the current level and records the new value. Returns true
        /// only when a new non-empty value must be opened. A value equal to the stored one,
        /// including null to null, returns false and writes nothing, so consecutive ranges with the
        /// same conditions share one pair of tags. Example: "A B" is open with B on top and "C"
        /// arrives; the method writes &lt;/cnt&gt; B and then &lt;/cnt&gt; A, and returns true.
        /// </summary>
        private bool ApplyConditions(string appliedConditions)
        {

            if (LastConditions == appliedConditions)
                return false;
            while (LastConditionsStack.Count > 0)
            {
                WriteConditionEndTag(LastConditionsStack.Pop());
            }
            if (string.IsNullOrEmpty(appliedConditions))
            {
                LastConditions = null;
                return false;
            }
            LastConditions = appliedConditions;
            return true;

        }
        
        private void AddConditionsToBuffer(string appliedConditions)
        {
            // Names are space-separated. RemoveEmptyEntries means "A  B" gives two conditions and
            // no empty one.
            string[] conditions = appliedConditions.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var condition in conditions)
            {
                TagInfo tagCondition = new TagInfo();
                tagCondition.Text = "<cnt";
                IcmlParts result = new IcmlParts(TypeOutput.StartFormattingTag, tagCondition);
                result.SetMetaData("CntFullName", condition);
                list.AddBeforeLast(result);
                // Pushing in opening order lets ApplyConditions pop and close them in reverse,
                // which keeps the pairs nested.
                LastConditionsStack.Push(condition);
            }
        }
        
        private void WriteConditionEndTag(string conditionName)
        {
            TagInfo tag = new TagInfo();
            tag.Text = "</cnt>";
            IcmlParts result = new IcmlParts(TypeOutput.EndFormattingTag, tag);
            result.SetMetaData("CntFullName", conditionName);
            list.AddBeforeLast(result);
        }
     
        private void LevelOpenNew()
        {
            paragraphLevel++;
            conditionsList.Add(new Conditions());
        }
        
        /// <summary>
        /// Any conditions still open on the dropped level are discarded without end tags. For
        /// hyperlink source ends, CheckState writes those end tags first.
        /// </summary>
        private void LevelClose()
        {
            paragraphLevel--;
            conditionsList.RemoveLast();
        }
        #endregion
    }
}
