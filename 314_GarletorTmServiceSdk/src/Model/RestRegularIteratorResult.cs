/*
 * Bundles a Bcm document with a RestRegularIterator in one response object.
 */
using BcmDocument = Garletor.Core.Bcm.BcmModel.Document;
namespace Garletor.TmService.Sdk.Model
{
    public class RestRegularIteratorResult
    {
        public BcmDocument Document { get; set; }
        public RestRegularIterator Iterator { get; set; }
    }
}
