/*
 * Pairs a Bcm Document with a boolean mask and the import settings to apply to it.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using Garletor.Core.Bcm.BcmModel;

    public class RestBcmTranslationUnit
    {
        public Document Document { get; set; }
        public bool[] Mask { get; set; }
        public RestImportSettings Settings { get; set; }
    }
}
