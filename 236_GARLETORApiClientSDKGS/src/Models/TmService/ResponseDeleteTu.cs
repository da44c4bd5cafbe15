/*
 * Status of a translation unit deletion, with its id, the memory id, source and target strings,
 * the filter and a status string.
 */
using System;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class ResponseDeleteTu
    {        
        public Guid Id { get; set; }

        public Guid TranslationMemoryId { get; set; }

        public string Source { get; set; }

        public string Target { get; set; }

        public RestFilterExpression Filter { get; set; }

        public string Status { get; set; }
    }
}
