/*
 * Links one tag's markup data to its text equivalent, its two identifiers and an integer position.
 */
using MideLix.BcmLite;

namespace OpenAI.Provider.Model
{
    public class LiteTagMapping
    {
        public MarkupData MarkupData { get; set; }
        public string TextEquivalent { get; set; }
        public string Id { get; set; }
        public string TagId { get; set; }
        public int Index { get; set; }
    }
}
