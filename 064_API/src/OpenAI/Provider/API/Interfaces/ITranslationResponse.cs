/*
 * Adds process, segment and paragraph unit ids and metadata to a base response, all marked
 * JsonIgnore, so JSON never fills or writes them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.API.Interfaces
{
    public interface ITranslationResponse : IBaseResponse
    {
        [JsonIgnore] public string ProcessId { get; set; }
        [JsonIgnore] List<MetaDataItem> MetaData { get; set; }
        [JsonIgnore] public string SegmentId { get; set; }
        [JsonIgnore] public string ParagraphUnitId { get; set; }
    }
}
