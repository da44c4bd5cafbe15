/*
 * An about dialog with a switch for the third-party license box and a settable image.
 */
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    internal interface IAboutDialog : IDialog
    {
        bool ShowThirdPartyLicenseBox { get; set; }

        Image AboutImage { get; set; }
    }
}
