/*
 * Reports when matched tags appear in a different relative order in the target than in the source.
 * Each entry of ProcessorHelper.TagsDictionary pairs a source item with its target item. Every two
 * entries are compared by position vector, once on the source side and once on the target side,
 * and a different outcome means the order changed. At most one message is reported per segment.
 */
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using MatchedItem = Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.MatchedItem;

namespace Garletor.Verification.TagVerifier.Processors
{
    class CheckTagPosition : ITagVerifierProcessors
    {
        public void Process(ITagVerifierMessageReporter messageReporter, Settings settings, ISegment sourceSegment, ISegment targetSegment)
        {
            if (ProcessorHelper.TagsDictionary.Count == 0)
            {
                return;
            }
            bool checkOrder = false;
            for (int i = 0; i < ProcessorHelper.TagsDictionary.Count; i++)
            {
                // Stops after the first report, and also at the last entry, which has no later
                // entry to compare against.
                if (checkOrder || i == ProcessorHelper.TagsDictionary.Count-1)
                {
                    break;
                }
                var pair1 = GetMatchedPair(i);
                for (int j = i + 1; j < ProcessorHelper.TagsDictionary.Count; j++)
                {
                    var pair2 = GetMatchedPair(j);
                    var eval1 = CompareVectors(pair1.First, pair2.First);
                    var eval2 = CompareVectors(pair1.Second, pair2.Second);
                    // Example: source tags A then B give Lesser, but if the target has B before A
                    // the target side gives Greater, so a move is reported.
                    if (eval1 == eval2) continue;
                    string messagePrimaryText = StringResources.E_TagsMovedInSegment;
                    string messageSecondaryText = StringResources.E_TagsMovedInSegment_Detailed;
                    // The message is attached to the whole target segment rather than to one tag.
                    var position = new TextLocation((IAbstractMarkupDataContainer)targetSegment);
                    messageReporter.ReportMessage(this, (ErrorLevel)settings.TagOrderChangedErrorLevel, messagePrimaryText, position, position, "TagsMoved",
                        messageSecondaryText, sourceSegment, targetSegment);
                    checkOrder = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the entry at the given position in the dictionary's enumeration order, or null
        /// when position is past the end.
        /// </summary>
        private Pair<MatchedItem, MatchedItem> GetMatchedPair(int position)
        {
            Pair<MatchedItem, MatchedItem> pair = null;
            int i = 0;
            foreach (var item in ProcessorHelper.TagsDictionary)
            {
                if (i == position)
                {
                    pair = new Pair<MatchedItem, MatchedItem>(item.Key, item.Value);
                    break;
                }
                i++;
            }
            return pair;
        }

        /// <summary>
        /// Compares two position vectors element by element and, at the first differing element,
        /// returns Lesser or Greater for item1. While elements are equal, reaching the last element
        /// of item2's vector yields Greater, so identical vectors also compare as Greater. If
        /// item1's vector ends first the result stays Equal, and an empty item1 vector also gives
        /// Equal.
        /// </summary>
        static TagPositionEval CompareVectors(MatchedItem item1, MatchedItem item2)
        {
            var eval = TagPositionEval.Equal;
            for (int i = 0; i < item1.Vector.Count; i++)
            {
                if (item1.Vector[i] > item2.Vector[i])
                {
                    eval = TagPositionEval.Greater;
                }
                if (item1.Vector[i] < item2.Vector[i])
                {
                    eval = TagPositionEval.Lesser;
                }
                if (item1.Vector[i] == item2.Vector[i])
                {
                    eval = TagPositionEval.Equal;
                }
                if (eval != TagPositionEval.Equal)
                {
                    break;
                }
                if (item2.Vector.Count == i + 1)
                {
                    eval = TagPositionEval.Greater;
                    break;
                }
                if (i + 1 == item1.Vector.Count && item2.Vector.Count == i + 1)
                {
                    eval = TagPositionEval.Lesser;
                    break;
                }
            }
            return eval;
        }

        enum TagPositionEval
        {
            Lesser,
            Greater,
            Equal
        }
    }
}
