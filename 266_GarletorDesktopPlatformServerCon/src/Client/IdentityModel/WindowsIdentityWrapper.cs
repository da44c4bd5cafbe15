/*
 * Reads the Windows account of the running process each time Name is read.
 */
using System.Security.Principal;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// The account of the current process.
    /// </summary>
    public class WindowsIdentityWrapper : IWindowsIdentity
    {
        public string Name
        {
            get
            {
                // The identity is disposed once its name has been read, so no handle outlives the
                // call.
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    return identity.Name;
                }
            }
        }
    }
}
