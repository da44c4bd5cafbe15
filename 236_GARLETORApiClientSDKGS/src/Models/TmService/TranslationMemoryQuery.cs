using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class TranslationMemoryQuery
    {
        public string Location { get; set; }
        /// <summary>
        /// Sub-locations are searched unless the caller turns this off.
        /// </summary>
        public bool IncludeSubLocations { get; set; } = true;
        public bool IncludeProjectTms { get; set; }
        /// <summary>
        /// Paging: at most 25 records per page by default; Skip counts records, starting from 0.
        /// </summary>
        public int Top { get; set; } = 25;
        public int Skip { get; set; }
        public string OwnerId { get; set; }
        public string[] SourceLanguageCodes { get; set; }
        public string[] TargetLanguageCodes { get; set; }
    }
}
