using System;
using System.Runtime.Serialization;

namespace Garletor.Enterprise2.Platform.Contracts.IdentityModel
{
    /// <summary>
    /// An organization of the server platform's user manager: a group of resources and users, placed by its path in
    /// the hierarchy of organizations.
    /// </summary>
    [DataContract(Namespace = "http://garletor.com/platform/2010")]
    public class ResourceGroup
    {
        [DataMember]
        public Guid UniqueId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public Guid ParentResourceGroupId { get; set; }

        [DataMember]
        public string ResourceGroupType { get; set; }

        [DataMember]
        public ResourceGroup[] ChildResourceGroups { get; set; }
    }
}
