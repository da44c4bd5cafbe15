using Garletor.Core.Bcm.BcmModel;

namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// A bilingual document to import, together with its settings. For example, a document with 3
    /// segments needs a 3-entry Mask, and [true,false,false] locks only the first segment.
    /// </summary>
    public class RestBcmTranslationUnit
    {
        public Document Document { get; set; }

        public RestImportSettings Settings { get; set; }

        /// <summary>
        /// boolean array representing whether segments are locked (true) or not (false)
        /// Null or empty means no-op. Must match the number of segments if not empty.
        /// </summary>
        public bool[] Mask { get; set; }
    }
}
