using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents Account Response
    /// </summary>
    public class BusinessAccountResponse
    {
        /// <summary>
        /// Default name used until a non-empty value is assigned, so Name is never null or empty.
        /// </summary>
        private string _name = "Cloud Account";

        /// <summary>
        /// Account Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Account name
        /// </summary>
        public string Name
        {
            get => _name;
            // Null or empty values are ignored and the previous name is kept, e.g. setting ""
            // after "Cloud Account" still yields "Cloud Account".
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// An account membership
        /// </summary>
        public string Membership { get; set; }

        /// <summary>
        /// An account scopes
        /// </summary>
        public ICollection<string> Scopes { get; set; }
    }
}
