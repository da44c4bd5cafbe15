/*
 * Removes redundant condition markers between neighbouring paragraph parts by rewriting their
 * AppliedConditionStarts and AppliedConditionEnds lists in place. MinimizeConditions applies three
 * rewrites in turn, repeating until a whole pass changes nothing. The first rewrite cancels a
 * close that is directly followed by a reopen. The second and third rewrites keep a condition open
 * across the part boundary and move its marker inside the neighbouring part. FindCondition locates
 * the condition, and the two Skip checks refuse any move that would break the mirrored nesting of
 * the remaining markers.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    static class ConditionsMinimizer
    {
        /// <summary>
        /// The loop always ends because every successful rewrite removes two markers in total.
        /// FirstOptimization drops two entries, and the second and third rewrites each remove three
        /// entries and insert one.
        /// </summary>
        public static void MinimizeConditions(IList<IParagraphPart> paragraphParts)
        {
            bool optimized;
            do
            {
                optimized = false;

                // The else-if chain means a later rewrite runs only in a pass where the earlier
                // ones found nothing anywhere in the list.
                if (FirstOptimization(paragraphParts))
                {
                    optimized = true;
                }
                else if (SecondOptimization(paragraphParts))
                {
                    optimized = true;
                }
                else if (ThirdOptimization(paragraphParts))
                {
                    optimized = true;
                }
            } while (optimized);
        }

        /// <summary>
        /// Cancels a close/reopen pair across each adjacent boundary. For example, previous ends
        /// [A,B] and current starts [B,C] become [A] and [C]. The scan continues over every pair in
        /// the same call.
        /// </summary>
        private static bool FirstOptimization(IList<IParagraphPart> paragraphParts)
        {
            bool optimized = false;
            if (paragraphParts.Count > 1)
            {
                for (int i = 1; i < paragraphParts.Count; i++)
                {
                    IParagraphPart prevPart = paragraphParts[i - 1];
                    IParagraphPart currentPart = paragraphParts[i];

                    // Parts whose tag had no conditions carry null lists, so both lists are
                    // null-checked before they are read.
                    if (prevPart.AppliedConditionEnds != null
                        && currentPart.AppliedConditionStarts != null
                        && prevPart.AppliedConditionEnds.Count > 0
                        && currentPart.AppliedConditionStarts.Count > 0
                        && prevPart.AppliedConditionEnds.Last() == currentPart.AppliedConditionStarts.First())
                    {
                        currentPart.AppliedConditionStarts.RemoveFirst();
                        prevPart.AppliedConditionEnds.RemoveLast();
                        optimized = true;
                    }
                }
            }
            return optimized;
        }

        /// <summary>
        /// Handles a previous part whose last closed condition X opens later than first in the
        /// current part. For example, current starts [A,X] and ends [X,A] become starts [A] and
        /// ends [A,X], and X loses its close in the previous part. X then stays open from the
        /// previous part and closes after A.
        /// </summary>
        private static bool SecondOptimization(IList<IParagraphPart> paragraphParts)
        {
            bool optimized = false;
            if (paragraphParts.Count > 1)
            {
                for (int i = 1; i < paragraphParts.Count; i++)
                {
                    IParagraphPart prevPart = paragraphParts[i - 1];
                    IParagraphPart currentPart = paragraphParts[i];

                    if (prevPart.AppliedConditionEnds != null
                        && currentPart.AppliedConditionStarts != null
                        && prevPart.AppliedConditionEnds.Count > 0
                        && currentPart.AppliedConditionStarts.Count > 1)
                    {
                        string conditionToFind = prevPart.AppliedConditionEnds.Last();
                        int indexOfStartCondition;
                        if (FindCondition(currentPart.AppliedConditionStarts, conditionToFind, out indexOfStartCondition))
                        {
                            int indexOfEndCondition;
                            if (FindCondition(currentPart.AppliedConditionEnds, conditionToFind, out indexOfEndCondition)
                                && !SkipSecondOptimization(currentPart, indexOfStartCondition, indexOfEndCondition))
                            {
                                prevPart.AppliedConditionEnds.RemoveLast();
                                currentPart.AppliedConditionStarts.RemoveAt(indexOfStartCondition);
                                currentPart.AppliedConditionEnds.RemoveAt(indexOfEndCondition);
                                // After the removals, X goes back into the ends list after the
                                // indexOfStartCondition conditions that were opened before it. In
                                // the example, 0 + 1 gives position 1.
                                currentPart.AppliedConditionEnds.Insert(indexOfEndCondition + indexOfStartCondition, conditionToFind);
                                optimized = true;
                            }
                        }
                    }
                }
            }
            return optimized;
        }

        /// <summary>
        /// This is the mirror of the second rewrite. When the current part opens X first and the
        /// previous part closes X other than last, X's close and reopen are dropped so it stays
        /// open. For example, previous starts [A,X] and ends [X,A] with current starts [X] become
        /// previous starts [X,A] and ends [A], and current starts [].
        /// </summary>
        private static bool ThirdOptimization(IList<IParagraphPart> paragraphParts)
        {
            bool optimized = false;
            if (paragraphParts.Count > 1)
            {
                for (int i = 1; i < paragraphParts.Count; i++)
                {
                    IParagraphPart prevPart = paragraphParts[i - 1];
                    IParagraphPart currentPart = paragraphParts[i];

                    if (prevPart.AppliedConditionEnds != null
                        && currentPart.AppliedConditionStarts != null
                        && prevPart.AppliedConditionEnds.Count > 1
                        && currentPart.AppliedConditionStarts.Count > 0)
                    {
                        string conditionToFind = currentPart.AppliedConditionStarts.First();
                        int indexOfEndCondition;
                        if (FindCondition(prevPart.AppliedConditionEnds, conditionToFind, out indexOfEndCondition))
                        {
                            int indexOfStartCondition;
                            if (FindCondition(prevPart.AppliedConditionStarts, conditionToFind, out indexOfStartCondition)
                                && !SkipThirdOptimization(prevPart, indexOfStartCondition, indexOfEndCondition))
                            {
                                currentPart.AppliedConditionStarts.RemoveFirst();
                                prevPart.AppliedConditionEnds.RemoveAt(indexOfEndCondition);
                                prevPart.AppliedConditionStarts.RemoveAt(indexOfStartCondition);
                                // The insert position shifts X before the conditions that were
                                // closed after it. In the example, 1 - (1 - 0) gives 0.
                                prevPart.AppliedConditionStarts.Insert(indexOfStartCondition - (prevPart.AppliedConditionEnds.Count - indexOfEndCondition), conditionToFind);
                                optimized = true;
                            }
                        }
                    }
                }
            }
            return optimized;
        }

        /// <summary>
        /// This is a linear search for the first exact match using ordinal string equality. When
        /// nothing matches, it returns false with the index left at conditions.Count.
        /// </summary>
        private static bool FindCondition(IList<string> conditions, string conditionToFind, out int indexOfCondition)
        {
            indexOfCondition = 0;
            while (indexOfCondition < conditions.Count)
            {
                if (conditionToFind == conditions[indexOfCondition])
                {
                    return true;
                }
                indexOfCondition++;
            }
            return false;
        }

        /// <summary>
        /// Returns true, which cancels the move, unless each condition opened before X in the
        /// current part is closed, in mirrored order, right after X. It also returns true when the
        /// ends list runs out first.
        /// </summary>
        private static bool SkipSecondOptimization(IParagraphPart currentPart, int indexOfStartCondition, int indexOfEndCondition)
        {
            int beforeStart = indexOfStartCondition - 1;
            int afterEnd = indexOfEndCondition + 1;
            while (beforeStart >= 0)
            {
                if (currentPart.AppliedConditionEnds.Count < afterEnd + 1
                    || currentPart.AppliedConditionStarts[beforeStart] != currentPart.AppliedConditionEnds[afterEnd])
                {
                    return true;
                }

                --beforeStart;
                ++afterEnd;
            }

            return false;
        }

        /// <summary>
        /// Returns true unless each condition closed after X in the previous part mirrors one
        /// opened before X. Running out of earlier starts also cancels the move.
        /// </summary>
        private static bool SkipThirdOptimization(IParagraphPart prevPart, int indexOfStartCondition, int indexOfEndCondition)
        {
            int afterStartCondition = indexOfEndCondition + 1;
            int beforeEndCondition = indexOfStartCondition - 1;
            while (afterStartCondition < prevPart.AppliedConditionEnds.Count)
            {
                if (beforeEndCondition < 0
                    || prevPart.AppliedConditionStarts[beforeEndCondition] != prevPart.AppliedConditionEnds[afterStartCondition])
                {
                    return true;
                }

                ++afterStartCondition;
                --beforeEndCondition;
            }

            return false;
        }
    }
}
