using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology
{
    /// <summary>
    /// TotalCount can exceed Termbases.Count when the list is paged.
    /// </summary>
    public class TermbasesResponse
    {
        /// <summary>
        /// Array of <see cref="Termbase"/> objects. Some properties provide termbase settings, while others provide termbase statstics.
        /// </summary>
        public ICollection<Termbase> Termbases { get; set; }

        /// <summary>
        /// This indicates the total number of Termbases that would be retrieved if there were no page size limit
        /// </summary>
        public int TotalCount { get; set; }
    }
}
