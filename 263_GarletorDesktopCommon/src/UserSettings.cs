using System;
using System.Runtime.InteropServices;

namespace Garletor.Desktop.Common
{
    public class UserSettings
    {
        /// <summary>
        /// Event to be used to react to setting changes from the same machine
        /// </summary>
        public static event SettingChangedEventHandler SettingChanged
        {
            // With no settings file, handlers are dropped silently and will never fire, even if
            // settings work later.
            add
            {
                if (_settingsFile != null)
                {
                    _settingsFile.SettingChanged += value;
                }
            }
            remove
            {
                if (_settingsFile != null)
                {
                    _settingsFile.SettingChanged -= value;
                }
            }
        }

        private static XmlSettingsFile _settingsFile; // NB: static, so static to avoid confusion..

        /// <summary>
        /// Any failure, such as GetEntryAssembly returning null under an unmanaged host, leaves
        /// _settingsFile null. Every member then does nothing or returns null.
        /// </summary>
        static UserSettings()
        {
            // load settings file if possible
            try
            {
                // For an entry assembly named "App", the file is "App.xml" in UserAppDataPath,
                // which differs per product version.
                string fileName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name + ".xml";
                _settingsFile = new XmlSettingsFile(System.IO.Path.Combine(System.Windows.Forms.Application.UserAppDataPath, fileName));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get FileInfo for settings file
        /// </summary>
        public static System.IO.FileInfo SettingsFile
        {
            get
            {
                if (_settingsFile == null)
                {
                    return null;
                }
                return _settingsFile.SettingsFile;
            }
        }

        /// <summary>
        /// Lookup setting
        /// </summary>
        /// <param name="key">settings key</param>
        /// <returns>setting associated with key</returns>
        public static object Get(string key)
        {
            if (_settingsFile == null)
            {
                return null;
            }
            return _settingsFile.Get(key);
        }

        /// <summary>
        /// Set setting
        /// </summary>
        /// <param name="key">settings key</param>
        /// <param name="data">settings data</param>
        public static void Set(string key, object data)
        {
            if (_settingsFile != null)
            {
                _settingsFile.Set(key, data);
            }
        }

        /// <summary>
        /// Remove setting
        /// </summary>
        /// <param name="key">settings key</param>
        public static void Remove(string key)
        {
            if (_settingsFile != null)
            {
                _settingsFile.Remove(key);
            }
        }

        /// <summary>
        /// Get setting as XML
        /// </summary>
        public static System.Xml.XmlElement GetXml(string key)
        {
            if (_settingsFile == null)
            {
                return null;
            }
            return _settingsFile.GetXml(key);
        }

        /// <summary>
        /// Set setting as XML
        /// </summary>
        public static void SetXml(string key, System.Xml.XmlElement xml)
        {
            if (_settingsFile != null)
            {
                _settingsFile.SetXml(key, xml);
            }
        }

        /// <summary>
        /// Load settings file
        /// </summary>
        public static void Load()
        {
            if (_settingsFile != null)
            {
                _settingsFile.Load();
            }
        }

        /// <summary>
        /// Save settings file
        /// </summary>
        public static void Save()
        {
            if (_settingsFile != null)
            {
                _settingsFile.Save();
            }
        }

        /// <summary>
        /// Cleanup settings file
        /// </summary>
        public static void Cleanup()
        {
            if (_settingsFile != null)
            {
                _settingsFile.Cleanup();
            }
        }
    }

    public class ProcessCommunication
    {
        //
        //  Some constants used in calling native Windows API functions
        //
        const Int32 LMEM_FIXED = 0;
        const Int32 LMEM_ZEROINIT = 64;
        const Int32 LPTR = 0x40;

        //
        // winuser.h
        //
        public const Int32 WM_COPYDATA = 0x4A;

        public static void SendMsgString(IntPtr hWndDest, string sScript)
        {
            COPYDATASTRUCT stCopyData;
            // cbData counts UTF-16 bytes plus the terminating null, so "abc" gives (3 + 1) * 2 =
            // 8.
            stCopyData = new COPYDATASTRUCT();
            //sending the data. Employ the unmanaged resources.
            stCopyData.cbData = (sScript.Length + 1) * 2;
            stCopyData.lpData = Marshal.StringToHGlobalUni(sScript);
            stCopyData.dwData = (IntPtr)1;

            // Allocate memory for the structure and copy
            IntPtr ptrCopyData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COPYDATASTRUCT)));

            // fDeleteOld is false because the block was just allocated and holds nothing to
            // release.
            Marshal.StructureToPtr(stCopyData, ptrCopyData, false);

            //Send your message
            WindowsAPI.SendMessage(hWndDest, WM_COPYDATA, IntPtr.Zero, ptrCopyData);

            //Free resources
            Marshal.FreeHGlobal(stCopyData.lpData);
            // Both blocks are freed only after SendMessage returns, because SendMessage waits for
            // the receiver, which reads them during the call.
            Marshal.FreeHGlobal(ptrCopyData);
        }

        public static string GetMsgString(IntPtr lParam)
        {
            COPYDATASTRUCT stCopyData = (COPYDATASTRUCT)
                Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
            // Reads up to the first null, which relies on the terminator the sender included.
            // lParam is only valid while WM_COPYDATA is being handled, so the string is copied out
            // here.
            string sResult = Marshal.PtrToStringUni(stCopyData.lpData);
            return (sResult);
        }
    }
}
