using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.MultiTerm.Desktop.Application
{
    /// <summary>
    /// The terminology program's start: hands the product and its plug-in state handler to the platform and
    /// runs the main window until it closes.
    /// </summary>
    public static class Launcher
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // Must run before any window exists, the splash screen included.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            var product = new MultiTermProduct();
            // CreateStudio must come first: every later step goes through StudioPlatform.Studio.
            StudioPlatform.CreateStudio(product, new MultiTermProductPluginStateHandler(product));
            // Loads the plug-ins, opens the main window with its views and runs the message loop.
            StudioPlatform.Studio.Run();
        }
    }
}
