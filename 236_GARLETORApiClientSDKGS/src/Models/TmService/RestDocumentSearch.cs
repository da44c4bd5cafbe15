/*
 * Search request built around a Bcm Document, with a response type string, search settings and a
 * boolean mask.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using Garletor.Core.Bcm.BcmModel;

    public class RestDocumentSearch
    {
        public Document SearchDocument { get; set; }
        public string ResponseType { get; set; }
        public RestSearchSettings Settings { get; set; }
        public bool[] Mask { get; set; }
    }
}
