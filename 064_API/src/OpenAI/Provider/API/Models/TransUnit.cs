

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// One translation unit of the JSON a model answers with.
    /// </summary>
    public class TransUnit
    {
        public string Translation { get; set; }
        public string Comment { get; set; }
    }
}
