using System;

namespace MideLix.BcmLite
{
    /// <summary>
    /// Where a segment's translation came from, and who created and changed it when.
    /// </summary>
    public class TranslationOrigin
    {
        public string OriginType { get; set; }

        public string OriginSystem { get; set; }

        public int MatchPercent { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreatedOn { get; set; }

        public string ModifiedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }
    }
}
