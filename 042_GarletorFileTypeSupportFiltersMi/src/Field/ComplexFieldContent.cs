using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
    /// <summary>
    /// The markup of a complex field (w:fldChar begin, instruction, separate, result, end): its
    /// default end is the run of its end mark.
    /// </summary>
    internal class ComplexFieldContent : FieldContent
    {
        private const string FieldCharacterName = "w:fldChar";
        private const string FieldCharacterTypeAttribute = "w:fldCharType";
        private const string RunName = "w:r";

        /// <summary>
        /// Drops the runs of the result before the run of the end mark; what is not a run (the
        /// entities standing for extracted content, bookmarks, paragraph marks) stays.
        /// </summary>
        public override void ClearBeforeDefaultEndOfField()
        {
            var endRunIndex = EndRunIndex();
            RemoveRunsBefore(endRunIndex < 0 ? Value.Count : endRunIndex);
        }

        /// <summary>
        /// Drops the runs of the result before the last entity of the type (before its run, when
        /// it is in one); nothing when no entity is of the type.
        /// </summary>
        public override void ClearContentBeforeLastEntityOfType(System.Func<Entity, bool> getType)
        {
            var borderEntity = Value.LastOrDefault(getType);
            if (borderEntity == null)
            {
                return;
            }

            RemoveRunsBefore(Value.IndexOf(borderEntity));
        }

        /// <summary>
        /// Before the run that holds the end mark; at the end when there is none yet.
        /// </summary>
        public override void InsertBeforeDefaultEndOfField(Entity entity)
        {
            var endRunIndex = EndRunIndex();
            if (endRunIndex < 0)
            {
                Value.Add(entity);
                return;
            }

            Value.Insert(endRunIndex, entity);
        }

        /// <summary>
        /// Drops the last run read and what followed it: it belongs to the next field's begin.
        /// </summary>
        public void RemoveContentStartingFromLastRun()
        {
            var content = IsTypeSectionOver ? Value : Type;
            var lastRun = content.LastOrDefault(e => e.Name == RunName && e.IsStartTag());
            if (lastRun == null)
            {
                return;
            }

            for (var index = content.Count - 1; index >= content.IndexOf(lastRun); index--)
            {
                content.RemoveAt(index);
            }
        }

        public bool ContainsRunWithFieldEnd()
        {
            return EntireContent.Any(IsFieldEnd);
        }

        /// <summary>
        /// Whether the end mark of the field sits inside an equation (m:r).
        /// </summary>
        public bool FieldEndIsBetweenMathTags()
        {
            var content = EntireContent;
            var fieldEnd = content.LastOrDefault(IsFieldEnd);
            if (fieldEnd == null)
            {
                return false;
            }

            var depth = 0;
            foreach (var entity in content.TakeWhile(e => e != fieldEnd))
            {
                if (entity.Name == "m:r")
                {
                    depth += entity.IsStartTag() ? 1 : entity.IsEndTag() ? -1 : 0;
                }
            }

            return depth > 0;
        }

        protected override bool HasToKeepTagOnClear(Entity entity, Entity borderEntity)
        {
            return entity != borderEntity && entity.Name != RunName;
        }

        /// <summary>
        /// Removes the whole runs that end before the index; a run the index is in stays.
        /// </summary>
        private void RemoveRunsBefore(int index)
        {
            var runStart = -1;
            var runsToRemove = new System.Collections.Generic.List<System.Tuple<int, int>>();
            for (var i = 0; i < index && i < Value.Count; i++)
            {
                if (Value[i].Name != RunName)
                {
                    continue;
                }

                if (Value[i].IsStartTag())
                {
                    runStart = i;
                }
                else if (Value[i].IsEndTag() && runStart >= 0)
                {
                    runsToRemove.Add(System.Tuple.Create(runStart, i));
                    runStart = -1;
                }
            }

            for (var run = runsToRemove.Count - 1; run >= 0; run--)
            {
                for (var i = runsToRemove[run].Item2; i >= runsToRemove[run].Item1; i--)
                {
                    if (!IsExtractedContentEntity(Value[i]))
                    {
                        Value.RemoveAt(i);
                    }
                }
            }
        }

        private static bool IsExtractedContentEntity(Entity entity)
        {
            return entity.Name == "customfieldtag" || entity.Name == "customtabletag";
        }

        private int EndRunIndex()
        {
            var fieldEnd = Value.LastOrDefault(IsFieldEnd);
            if (fieldEnd == null)
            {
                return -1;
            }

            var fieldEndIndex = Value.IndexOf(fieldEnd);
            for (var index = fieldEndIndex; index >= 0; index--)
            {
                if (Value[index].Name == RunName && Value[index].IsStartTag())
                {
                    return index;
                }
            }

            return fieldEndIndex;
        }

        private static bool IsFieldEnd(Entity entity)
        {
            return entity.Name == FieldCharacterName && entity.GetAttributeValue(FieldCharacterTypeAttribute) == "end";
        }
    }
}
