/*
 * A metric with a comment-required flag that is true by default. Equality delegates to the base
 * Metric comparison and does not add the flag to it.
 */
using System;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Metrics
{
	internal class CategoryMetric : Metric, IEquatable<CategoryMetric>
    {
       public bool CommentRequired { get; set; } = true;

        public bool Equals(CategoryMetric other)
        {
           return base.Equals(other);
        }
    }
}
