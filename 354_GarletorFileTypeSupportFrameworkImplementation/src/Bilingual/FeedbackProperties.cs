/*
 * Extends revision properties with a reviewer's category, severity and comment. It clones the
 * comment and compares all three on top of the base equality.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// Properties of feedback: the revision's with the reviewer's comment and the assessment category and severity (ids
    /// from the project's assessment settings).
    /// </summary>
    [Serializable]
    public class FeedbackProperties : RevisionProperties
    {
        public FeedbackProperties(RevisionType revisionType)
            : base(revisionType)
        {
        }

        public string FeedbackCategory { get; set; }

        public string FeedbackSeverity { get; set; }

        public IComment FeedbackComment { get; set; }

        public override object Clone()
        {
            var clone = (FeedbackProperties)base.Clone();
            // The comment is replaced by its Clone result, so the copy does not hold the same
            // comment object as this one.
            clone.FeedbackComment = (IComment)FeedbackComment?.Clone();
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && obj is FeedbackProperties other && other.FeedbackCategory == FeedbackCategory
                && other.FeedbackSeverity == FeedbackSeverity && Equals(other.FeedbackComment, FeedbackComment);
        }

        /// <summary>
        /// Only the base hash is used. Two objects that are equal here are also equal by
        /// base.Equals, so their hashes agree.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
    }
}
