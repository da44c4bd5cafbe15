/*
 * Pairs a preceding and a following fragment as context around a searched fragment.
 */
namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class FragmentContext
    {
        public Core.Bcm.BcmModel.Fragment Previous { get; set; }

        public Core.Bcm.BcmModel.Fragment Following { get; set; }
    }
}
