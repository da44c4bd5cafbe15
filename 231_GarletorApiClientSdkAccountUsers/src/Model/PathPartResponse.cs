using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// A path part object contains information about a part of the path that an account user has in the account tree. You can use this to see to what accounts, locations an account user has access to.
    /// </summary>
    public class PathPartResponse
    {
        /// <summary>
        /// Account id
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }
        /// <summary>
        /// The path that an account user has is casscaded in nature meaning all children of a parent account can access the resources of every other account in the tree, this allows organizations to create locations(representing offices or departments) in order to restrict access to holders of an account user that have that location as their own.
        /// </summary>
        [JsonProperty(PropertyName = "location", Required = Required.Always)]
        public string Location { get; set; }

        /// <summary>
        /// The name of account that the account user has
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }
        /// <summary>
        /// This is an indication on whether or not the resolved element (account in this case) is the root of the account user location hierarchy. An account user can be defined in respect to a node in the account tree and can relate to a set of locations in the account tree (account, account/location resolving as division and department terms for instance)
        /// </summary>
        [JsonProperty(PropertyName = "hasParent", Required = Required.Always)]
        public bool HasParent { get; set; }
    }
}
