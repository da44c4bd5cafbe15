/*
 * A search hit that adds the memory translation unit and the translation proposal, both as
 * Documents.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using Garletor.Core.Bcm.BcmModel;

    public class RestSearchResult : RestSearchResultBase
    {
        public Document MemoryTranslationUnit { get; set; }
        public Document TranslationProposal { get; set; }
    }
}
