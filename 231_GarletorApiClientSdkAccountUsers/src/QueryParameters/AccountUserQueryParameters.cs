using Garletor.ApiClientSdk.AccountUsers.Model;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.AccountUsers.QueryParameters
{
    /// <summary>
    /// use for the all users in an account endpoint query parameters
    /// </summary>
    public class AccountUserQueryParameters : AccountUserFromGroupQueryParameters
    {
        /// <summary>
        /// Thye type of user
        /// </summary>
        public UserType? UserType { get; set; }

        /// <summary>
        /// The name of the user
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Query string to access custom field service
        /// </summary>
        public string AccessQuery { get; set; }


        /// <summary>
        /// property that returns dictionary of query string for the endpoint
        /// </summary>
        public new Dictionary<string, object> UrlParamMapping
        {
            // Hides the base mapping with "new", so only a reference typed as this class adds the
            // three extra keys; through a base-typed reference the base getter runs and they are
            // left out.
            get
            {
                // The base getter builds a fresh dictionary on every read, so adding to it here
                // never changes the base object, and calling Add on it cannot hit a duplicate key.
                var mapping = base.UrlParamMapping;
                mapping.Add(nameof(UserType), UserType);
                mapping.Add(nameof(DisplayName), DisplayName);
                mapping.Add(nameof(AccessQuery), AccessQuery);
                return mapping;
            }
        }
    }
}
