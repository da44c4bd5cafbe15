/*
 * Identifies a concept template by id, name and description; TermbaseDetailed lists these.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology {
    public class ConceptTemplate {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
