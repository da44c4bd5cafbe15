/*
 * Holds per-resource switches for translating, updating and concordance, plus an integer penalty.
 * Unset flags read as false.
 */
namespace Garletor.BestMatchService.Contracts.Translation
{
    public class ResourceDefinitionSettingsContract
    {
        public bool CanTranslate { get; set; }
        public bool CanUpdate { get; set; }
        public bool CanConcordance { get; set; }
        public int Penalty { get; set; }
    }
}
