/*
 * User picker: ShowUserDialog returns a bool; name, display name and description are read-only.
 */
using System.Windows.Forms;
using Garletor.Enterprise2.Platform.Contracts.IdentityModel;

namespace Garletor.MultiTerm.Client.UI
{
    public interface IUserBrowser
    {
        bool ShowUserDialog();

        string SelectedUserName { get; }

        string DisplayName { get; }

        string Description { get; }

        bool ShowGroups { get; set; }
    }
}
