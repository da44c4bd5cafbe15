using System;
using System.Text;
using Garletor.Core.FileCheck;

namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// Called by LicenseInfoProvider and its derivatives. Validates the passed licence to make sure it's a viable licence to run on this machine.
    /// </summary>
    public delegate bool IsProductAllowed(License license, StringBuilder message);

    /// <summary>
    /// Returns whether the licence may run on this machine, and gives back a short status and a
    /// longer warning text for display.
    /// </summary>
    public delegate bool IsLicenseValidForMachineDelegate(License license, out String shortStatus, out String longerWarningMessage);
}
