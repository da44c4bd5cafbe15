using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Client.HtmlHelpAccess
{
    /// <summary>
    /// Gives access to the platform help service.
    /// Usage:
    ///  WebHelpAccess webHelp = new WebHelpAccess();
	///	 webHelp.Display(topic);
    /// </summary>
    public class WebHelpAccess
    {
        private const string _MultiTermHelpFolderName = "MultiTermHelp";
        private readonly IHelpService _HelpService;
        
        private const string _MTAdministratorHelpFolderName = @"WebHelp\client_EN\Administrator";
				

        public WebHelpAccess()
        {
            // The service is resolved once, so every call on this instance shares the same help
            // service.
            _HelpService = GlobalServices.Context.GetService<IHelpService>();
        }

        public bool UseCurrentBrowser
        {
            set
            {
                _HelpService.UseCurrentBrowser = value;
            }
            get
            {
                return _HelpService.UseCurrentBrowser;
            }
        }
        
        /// <summary>
        /// Shows the help for the given topic.
        /// </summary>
        /// <param name="topic"></param>
        public void Display(string topic)
        {
            _HelpService.ShowContextHelp(topic);
        }
        public void Stop()
        {
            // This stops all services in the global context, not just help.
            GlobalServices.Context.StopAll();
        }

        private void SetHelpLocation()
        {
            string multiTermHelpLocation = GetMultiTermHelpLocation();
            if (!String.IsNullOrEmpty(multiTermHelpLocation))
            {
                _HelpService.SetMapLocation(multiTermHelpLocation);
            }
        }
        /// <summary>
        /// Find where the Platform Help Service expects to find the "MultiTerm Help" files.
        /// Based on the folder where the registered COM visible assembly is located.
        /// </summary>
        /// <returns></returns>
        private string GetMultiTermHelpLocation()
        {
            string helpPath = String.Empty;

            try
            {
                // Use Type to find current COMVisible controller's registered location
                string progId = "GarletorMultiTermCOM180." + GetType().Name;
                // The ProgID uses the runtime type name, so a derived class looks up a different
                // registration.
                Type hostType = Type.GetTypeFromProgID(progId);
                if (hostType != null)
                {
                    helpPath = GetAssemblyDirectoryFromGuid(hostType);
                }
            }
            catch
            {
                // Any failure in the ProgID lookup surfaces as InvalidOperationException, and the
                // inner exception is not kept.
                throw new InvalidOperationException("WebHelpAccess.GetMultiTermHelpLocation() Cannot locate MultiTerm Help based on ComVisible wrapper");
            }

            // Which help do we want?  Is app MT Admin?
            bool isMultiTermAdministrator = false;
            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                // This is a case-sensitive substring match on the process name. If the name cannot
                // be read, the flag stays false and the ordinary help folder is used.
                isMultiTermAdministrator = currentProcess.ProcessName.Contains("Administrator");
            }
            catch
            {
            }
            if (!String.IsNullOrEmpty(helpPath))
            {
                if (!isMultiTermAdministrator)
                {
                    return Path.Combine(helpPath, _MultiTermHelpFolderName);
                }
                else
                {
                    // For a helpPath of C:\App this gives
                    // C:\App\MultiTermHelp\WebHelp\client_EN\Administrator.
                    return Path.Combine(Path.Combine(helpPath, _MultiTermHelpFolderName), _MTAdministratorHelpFolderName);
                }
            }
            // Null when the COM class is unregistered or has no CodeBase, so SetHelpLocation keeps
            // the service's current map location.
            return null;
        }

        private static string GetAssemblyDirectoryFromGuid(Type type)
        {
            string assemblyDirectoryPath = null;
            string InprocPath = @"CLSID\{" + type.GUID.ToString() + @"}\InprocServer32\";
            // on 64 bit systems, the register is under Wow6432Node for 32 bit usage
            string WOW64Path = @"Wow6432Node\CLSID\{" + type.GUID.ToString() + @"}\InprocServer32\";
            RegistryKey hkClassesRoot = Microsoft.Win32.Registry.ClassesRoot;
            // The registry view this process sees by default is tried first. Wow6432Node is only
            // read when that key is missing.
            RegistryKey subKey = hkClassesRoot.OpenSubKey(InprocPath, false);
            if (subKey == null)
            {
                subKey = hkClassesRoot.OpenSubKey(WOW64Path, false);
            }
            if (subKey != null)
            {
                string dllPath = (string)subKey.GetValue("CodeBase");
                // A missing or empty CodeBase leaves the result null rather than throwing.
                if ((dllPath != null) && (!String.IsNullOrEmpty(dllPath)))
                {
                    assemblyDirectoryPath = Path.GetDirectoryName(dllPath);
                }
                subKey.Close();
            }  
            return assemblyDirectoryPath;
        }
    }
}
