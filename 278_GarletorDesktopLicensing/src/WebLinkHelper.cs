using System.Linq;
using System.Windows.Forms;
using Garletor.Core.FileCheck;
using System.Diagnostics;

namespace Garletor.DesktopLicensing
{
    public class WebLinkHelper
    {     
        /// <summary>
        /// Show a browser from your app to display the web page
        /// </summary>
        public static void DisplayBrowser(string webAddress)
        {
            // UseShellExecute hands the address to the shell, so it opens in the user's default
            // browser rather than being started as an executable.
            Process.Start(new ProcessStartInfo(webAddress) { UseShellExecute = true });
        }
    }
}
