using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// An account user always operates in the context of an account tree. This tree is the tree of the account itself. Account users have a location property. This property has a pathinfo representing the position in the tree e.g. "9FD5E3B1-72F9-4805-85A1-2C9C5BC51C2D/3AD081D8-AEF2-4B52-8E37-A2C3C4F8F319". For convenience the account API is able to return the path in a form that is easier to work with. See also account users show path property
    /// </summary>
    public class Path
    {
        /// <summary>
        /// Carries the path id, using the above example the result contains the id for both account.
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        /// <summary>
        /// The path that an account user has is casscaded in nature meaning all children of a parent account can access the resources of every other account in the tree, this allows organizations to create locations(representing offices or departments) in order to restrict access to holders of an account user that have that location as their own.
        /// </summary>
        [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }
        /// <summary>
        /// The name of account that the account user has
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
        /// <summary>
        /// This is an indication on whether or not the resolved element (account in this case) is the root of the account user location hierarchy. An account user can be defined in respect to a node in the account tree and can relate to a set of locations in the account tree (account, account/location resolving as division and department terms for instance)
        /// </summary>
        [JsonProperty(PropertyName = "hasParent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasParent { get; set; }
    }
}
