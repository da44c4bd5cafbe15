using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// This is the interface to the custom task automation add-on that wraps the Studio
    /// server connection logon form. This interface is necessary to expose the logon
    /// properties in COM-visible manner so they can be accessed by the c# classes that need
    /// them internally as well as by the ServerConnectionLogon automation function.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("d1c82554-febd-4140-8aea-64752f7937bf")]

    public interface IServerLogon
    {
        /// <summary>
        /// COM-visible, so changing members or their order breaks existing COM clients.
        /// </summary>
        string ServerUrl { get; set; }
        /// <summary>
        /// Username, trimmed.
        /// </summary>
        string UserName { get; }
        string Password { get; }
        bool IsWindowsUser { get; }
        bool RememberCredential { get; }
        /// <summary>
        /// Write-only switches that set up the dialog before ShowLogonDialog is called.
        /// </summary>
        bool ClearPassword { set; }
        bool ShowRememberCredential { set; }

        bool ShowLogonDialog(IWin32Window owner);
    }
}
