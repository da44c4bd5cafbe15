/*
 * Pairs a returned Document with the RestRegularIterator state that comes back alongside it.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using Garletor.Core.Bcm.BcmModel;

    public class RestRegularIteratorResult
    {
        public Document Document { get; set; }
        public RestRegularIterator Iterator { get; set; }
    }
}
