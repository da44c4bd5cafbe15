/*
 * Pairs a returned Document with the RestDuplicateIterator state that comes back alongside it.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using Garletor.Core.Bcm.BcmModel;

    public class RestDuplicateIteratorResult
    {
        public Document Document { get; set; }
        public RestDuplicateIterator Iterator { get; set; }
    }
}
