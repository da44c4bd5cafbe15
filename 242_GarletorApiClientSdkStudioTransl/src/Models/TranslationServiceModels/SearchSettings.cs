using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// How a batch is searched: the lowest score kept, the penalties, the soft filters and the hard filter.
    /// </summary>
    public class SearchSettings
    {
        public int MinScore { get; set; }

        public IEnumerable<Penalty> Penalties { get; set; }

        public IEnumerable<SoftFilter> SoftFilters { get; set; }

        public string HardFilter { get; set; }
    }
}
