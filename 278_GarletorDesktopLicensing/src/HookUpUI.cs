using System;
using System.Windows.Forms;
using Garletor.Core.FileCheck;

namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// Called by the product to decide if the custom status page should be displayed following a Status Page check
    /// Note that it must be overriden in the products API for this call to have any effect
    /// </summary>
    public delegate Boolean ShowCustomStatusPageDelegate(License license);
}
