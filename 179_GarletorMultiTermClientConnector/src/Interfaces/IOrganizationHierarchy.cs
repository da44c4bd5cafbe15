using System;

using Garletor.Enterprise2.Platform.Contracts.IdentityModel;

namespace Garletor.MultiTerm.Client.Connectors.Interfaces
{
  /// <summary>
  /// A tree of organizations, with one root resource group and its child hierarchies.
  /// </summary>
  public interface IOrganizationHierarchy
  {
    /// <summary>
    /// Root organization of the hierarchy
    /// </summary>
    ResourceGroup RootOrganization { get; set; }

    /// <summary>
    /// List of child organizations.
    /// </summary>
    OrganizationHierarchy[] ChildOrganizations { get; set; }

    /// <summary>
    /// Redeclared so that implementers must supply their own text form.
    /// </summary>
    String ToString();
  }
}
