using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents a paragraph unit item.
    /// </summary>
    public class ParagraphUnitItem
    {
        public ParagraphUnitItem()
        {
            // Starts empty so segment pairs can be added at once; ParagraphUnitProperties, by
            // contrast, stays null until assigned.
            SegmentPairs = new List<ISegmentPair>();
        }

        public IParagraphUnitProperties ParagraphUnitProperties { get; set; }

        /// <summary>
        /// Gets or sets the segment pairs.
        /// </summary>
        public List<ISegmentPair> SegmentPairs { get; set; }
    }
}
