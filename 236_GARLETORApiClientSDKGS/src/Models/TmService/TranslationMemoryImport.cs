/*
 * Adds a free-text Status to the import details inherited from BaseImport.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class TranslationMemoryImport : BaseImport
    {
        public string Status { get; set; }
    }
}
