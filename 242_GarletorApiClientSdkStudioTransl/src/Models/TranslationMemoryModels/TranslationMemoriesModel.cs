using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// Represents a paged collection of translation memories.
    /// </summary>
    public class TranslationMemoriesModel 
    {
        /// <summary>
        /// Items holds only the current page, so it can be shorter than Count, which is the total
        /// available. These members carry no JsonProperty names.
        /// </summary>
        public ICollection<TranslationMemoryModel> Items { get; set; }

        /// <summary>
        /// Url which can be used to get the next batch of items.
        /// </summary>
        public string NextPageLink { get; set; }
        /// <summary>
        /// Total number of items available in the collection
        /// </summary>
        public int Count { get; set; }
    }
}
