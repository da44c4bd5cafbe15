/*
 * Organization picker contract: callers can supply connector, logged-in user, hierarchies and
 * creation permission, show the dialog, then read SelectedOrganization.
 */
using Garletor.Enterprise2.Platform.Contracts.IdentityModel;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Client.Connectors.Interfaces;

namespace Garletor.MultiTerm.Client.UI
{
    public interface IOrganizationTree
    {
        ResourceGroup SelectedOrganization { get; set; }

        bool ShowDialog();

        ITerminologyConnector TerminologyConnector { get; set; }

        User LoggedInUser { get; set; }

        bool AllowOrganizationCreation { get; set; }

        IOrganizationHierarchy[] OrganizationHierarchies { get; set; }
    }
}
