/*
 * Describes one fragment search by bundling the fragment content, a response type string, search
 * settings and neighbouring-fragment context; the subsegment search extends it.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.TmService.Sdk.Model.Search.Settings;

namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class RestFragmentSearch
    {
        public Fragment Content { get; set; }

        public string ResponseType { get; set; }

        public RestSearchSettings Settings { get; set; }

        public FragmentContext Context { get; set; }
    }
}
