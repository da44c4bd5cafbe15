/*
 * A plain holder that pairs a category and a severity with an integer score value.
 */
using System;

namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
    public class Score
    {
        public Guid CategoryId { get; set; }

        public Guid SeverityId { get; set; }

        public int Value { get; set; }
    }
}
