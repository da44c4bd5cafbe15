/*
 * Holds one quality-assessment category as plain settable data; loaded main categories carry an
 * empty ParentId.
 */
using System;

namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
    public class Category
    {
        public Guid Id { get; set; }
        public Guid ParentId { get; set; }

        public string Name { get; set; }

        public string Abbreviation { get; set; }

        public string Description { get; set; }

        public string CommentHint { get; set; }

        /// <summary>
        /// Defaults to true, so a new category requires a comment unless set otherwise.
        /// </summary>
        public bool CommentRequired { get; set; } = true;
        public bool IsScoreReset { get; set; }
    }
}
