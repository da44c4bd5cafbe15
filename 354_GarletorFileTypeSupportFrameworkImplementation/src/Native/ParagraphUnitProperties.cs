/*
 * Carries the id, lock type, contexts, comments and source count of one paragraph unit, and makes
 * copies of them that can be changed without touching this one.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Properties of a paragraph unit.
    /// </summary>
    [Serializable]
    public class ParagraphUnitProperties : IParagraphUnitProperties
    {
        public ParagraphUnitId ParagraphUnitId { get; set; }

        public LockTypeFlags LockType { get; set; }

        public IContextProperties Contexts { get; set; }

        public ICommentProperties Comments { get; set; }

        public SourceCount SourceCount { get; set; }

        public object Clone()
        {
            // MemberwiseClone copies every field as it stands; the contexts, comments and source
            // count are then swapped for clones of their own, and a null one stays null.
            var clone = (ParagraphUnitProperties)MemberwiseClone();
            clone.Contexts = (IContextProperties)Contexts?.Clone();
            clone.Comments = (ICommentProperties)Comments?.Clone();
            clone.SourceCount = (SourceCount)SourceCount?.Clone();
            return clone;
        }

        public override string ToString() => ParagraphUnitId.ToString();
    }
}
