using System;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// The user management service of one server: its organisations (resource groups), its users, and
    /// a ping that records whether the server can be reached with the credentials kept for it.
    /// </summary>
    public interface IUserManagerClient : IDisposable
    {
        ResourceGroup[] GetResourceGroupHierarchy();

        Guid GetResourceGroupId(string resourceGroupPath);

        ResourceGroup GetResourceGroup(Guid resourceGroupId);

        UserDetails[] GetAllUsers();

        UserDetails GetUserByUserName(string userName);

        void ChangePassword(string username, string newPassword);

        void Ping();
    }
}
