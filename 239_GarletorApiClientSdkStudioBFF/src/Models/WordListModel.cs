using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// A backing model for word list collections.
    /// </summary>
    public class WordListModel : LanguageResourceModel
    {
        /// <summary>
        /// Gets or sets the word list items.
        /// </summary>
        /// <value>Returns a list of strings.</value>
        public List<string> Items { get; set; }
    }
}
