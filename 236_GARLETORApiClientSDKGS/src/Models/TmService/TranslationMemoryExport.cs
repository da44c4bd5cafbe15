/*
 * Identifies an export job of a memory and carries its status as free text, not an enum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class TranslationMemoryExport
    {
        public Guid Id { get; set; }
        public Guid TranslationMemoryId { get; set; }
        public string Status { get; set; }
    }
}
