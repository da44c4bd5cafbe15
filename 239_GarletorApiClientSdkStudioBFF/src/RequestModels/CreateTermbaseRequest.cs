using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.RequestModels
{
    /// <summary>
    /// Body for creating a termbase. No property is marked required, so null values are sent as
    /// JSON nulls.
    /// </summary>
    public class CreateTermbaseRequest
    {
        public string Copyright { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }

        public ICollection<string> Languages { get; set; }
    }
}
