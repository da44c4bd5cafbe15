using System.Windows.Forms;
using Garletor.DesktopLicensing.Core;

namespace Garletor.DesktopLicensing
{
    /// <summary>
    /// A page of the license manager form. The form sets the page's license manager and itself
    /// before it shows the page, and calls RefreshDisplay each time it does.
    /// </summary>
    public class LicensePageControl : UserControl
    {
        /// <summary>
        /// The title the form shows above the page.
        /// </summary>
        public string MainTitle { get; set; }

        public string SubTitle { get; set; }

        public LicenseManager LicenseManager { get; set; }

        public LicenseManagerForm LicenseManagerForm { get; set; }

        public virtual void RefreshDisplay()
        {
        }
    }
}
