/*
 * Holds only a termbase id and name.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class DeletedTermbase
    {
        public string TermbaseId { get; set; }
        public string TermbaseName { get; set; }
    }
}
