using System;
using System.Windows.Input;

namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// The licensing UI that an application shows in its own window.
    /// </summary>
    public interface ILicensingDialog
    {
        ICommand CloseCommand { get; set; }

        /// <summary>
        /// Whether the UI offers activating a perpetual license.
        /// </summary>
        bool CanActivateAPerpetual { get; set; }

        event EventHandler CloseUI;

        event EventHandler LicenseStatusChanging;

        event EventHandler LicenseStatusChanged;
    }
}
