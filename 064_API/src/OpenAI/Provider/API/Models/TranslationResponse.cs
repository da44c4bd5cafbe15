using System.Collections.Generic;
using OpenAI.Provider.API.Interfaces;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// The translations proposed for one segment, or the error that stopped them.
    /// </summary>
    public class TranslationResponse : BaseResponse, ITranslationResponse
    {
        public string ProcessId { get; set; }
        public List<MetaDataItem> MetaData { get; set; }
        public string SegmentId { get; set; }
        public string ParagraphUnitId { get; set; }
    }
}
