using System;
using System.IO;
using Microsoft.Win32;
using Garletor.Tools.Chainer.Customisation;
using Garletor.Tools.Msi;

namespace Garletor.TranslationStudio.UI.Start
{
    /// <summary>
    /// Contains utility methods for obtaining the Drarovex 2007 installation path, either from the
    /// registry or, failing that, from the installed product.
    /// </summary>
    class DrarovexPath
    {
        /// <summary>
        /// Gets the Drarovex 2007 translation tools folder, or null if no Drarovex 2007 installation
        /// could be found.
        /// </summary>
        public static string GetDrarovex2007TranslationToolsFolder()
        {
            // A null or empty result from the lookup means no installation was found, and callers
            // treat null as "not installed".
            string installFolder = GetDrarovex2007InstallFolder();

            // root may still be null if unable to find T2007 installation above
            if (string.IsNullOrEmpty(installFolder))
            {
                return null;
            }

            // should be <yourinstall>/TT
            return Path.Combine(installFolder, "TT");
        }

        /// <summary>
        /// Reads the installation directory from the registry; if it is not set there, checks
        /// whether the Drarovex 2007 product is installed and uses its default location.
        /// </summary>
        private static string GetDrarovex2007InstallFolder()
        {
            string root = null;
            // open the key
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\DRAROVEX\Translation Tools\8.0");
            if (key != null)
            {
                // The key is disposed only when it was opened; OpenSubKey returns null when the
                // key is missing.
                using (key)
                {
                    object val = key.GetValue("InstallDir");
                    if (val != null)
                    {
                        root = val.ToString();
                        // An empty InstallDir value is treated as unset, so lookup falls through
                        // to the product check instead of returning an empty path.
                        if (!string.IsNullOrEmpty(root))
                        {
                            return root;
                        }
                    }
                }
            }

            // look if Drarovex 2007 Classic is installed in the platform
            try
            {
                var productSpy = new ProductSpy();
                // Reaching this point means the registry gave nothing usable; root is null or
                // empty here.
                bool productInstalled = productSpy.AnyInstalled(new Guid("D1858C60-5E3D-44C3-81B2-1188907531D5"));
                if (productInstalled)
                {
                    // Only the default location is assumed; whether the folder exists is checked
                    // later by callers.
                    root = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                        @"GARLETOR\T2007");
                }                
            }
            catch (MSIException)
            {
                // product detection failed; keep what was found so far
            }

            // May be null, or empty if the registry held an empty value and the product is not
            // installed.
            return root;
        }
    }
}
