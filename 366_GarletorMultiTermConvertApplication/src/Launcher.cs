using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Application
{
    /// <summary>
    /// The convert program's start: loads the conversion plug-ins installed beside the program and runs a new
    /// conversion session in the conversion wizard.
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

            PluginManager pluginManager = new PluginManager();
            pluginManager.PluginsFolder = AppDomain.CurrentDomain.BaseDirectory;
            pluginManager.FilterInterfaceNames = new string[] { typeof(IConversionPlugin).FullName };

            Api.Main main;
            try
            {
                main = new Api.Main(pluginManager[typeof(IConversionPlugin).FullName]);
            }
            catch (Exception e)
            {
                // Main reports that no plug-in is installed in its own (localized) words.
                MessageBox.Show(e.Message, Localization.GetString("applicationTitle", typeof(Api.Main).Assembly.FullName));
                return;
            }

            // The wizard processes the conversion on its process page; a cancelled wizard returns no definition.
            main.CreateWithWizard(ProcessStyles.PerformProcess);
            pluginManager.Dispose();
        }
    }
}
