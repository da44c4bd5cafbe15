/*
 * Bundles a Bcm document with a RestDuplicateIterator in one response object.
 */
using BcmDocument = Garletor.Core.Bcm.BcmModel.Document;
namespace Garletor.TmService.Sdk.Model
{
    public class RestDuplicateIteratorResult
    {
        public BcmDocument Document { get; set; }
        public RestDuplicateIterator Iterator { get; set; }
    }
}
