/*
 * Reports an edit operation on a translation memory, with its id, source and target, the applied
 * filter and its status as text.
 */
using System;

namespace Garletor.TmService.Sdk.Model
{
    public class ResponseEditTranslationUnits
    {
        public Guid Id { get; set; }
        public Guid TranslationMemoryId { get; set; }
        public string Source { get; set; }
        public string Target { get; set; }
        public RestFilterExpression Filter { get; set; }

        public string Status { get; set; }
    }
}
