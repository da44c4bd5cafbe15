/*
 * A tree node that pairs a resource group with child nodes of the same type, so a hierarchy can
 * nest to any depth.
 */
using Garletor.Enterprise2.Platform.Contracts.IdentityModel;
using Garletor.MultiTerm.Client.Connectors.Interfaces;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Client.Connectors
{
    public class OrganizationHierarchy : IOrganizationHierarchy
    {
        public ResourceGroup RootOrganization { get; set; }
        public OrganizationHierarchy[] ChildOrganizations { get; set; }

        public override string ToString()
        {
            // Throws NullReferenceException when RootOrganization has not been set.
            return RootOrganization.Name;
        }
    }
}
