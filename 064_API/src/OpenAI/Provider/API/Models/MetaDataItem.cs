

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// One translation the model proposed, with its optional comment.
    /// </summary>
    public class MetaDataItem
    {
        public string Value { get; set; }
        public string Comment { get; set; }
    }
}
