/*
 * A plain holder for a severity's id, name, type and display order.
 */
using System;

namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
    public class Severity
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public int Order { get; set; }

    }
}
