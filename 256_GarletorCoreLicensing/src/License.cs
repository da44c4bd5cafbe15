using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Garletor.Core.Licensing
{
    /// <summary>
    /// Configuration properties are writable only while not checked out, because a checkout uses
    /// them.
    /// </summary>
    public class License
    {  
        public License()
        {
            _checkedOut						= false;
            _promptForLicenseLocation		= false;
            _retryCount						= 5;
            _retryInterval					= 60;
            _heartBeatInterval				= 20;
            // -1 selects the library default TCP timeout; see TcpTimeout.
            _tcpTimeout                     = -1;
        }

        /// <summary>
        /// Indicate if the license is currently checked out or not
        /// </summary>
       public bool CheckedOut
       {
            get
            {
                return _checkedOut;
            }
       }

       /// <summary>
       /// The feature's name for this license object if checked out
       /// </summary>
       public String Feature
       {
           get
           {
               return _pFeature;
           }
       }

       /// <summary>
       /// Retrieve the default license location
       /// </summary>
       /// <remarks>By default, this property retrieve it value from the registry and fallback
       /// to an empty string if none are found</remarks>
       public static String DefaultLicenseLocation
       {
            // Cached in a static field shared by all License objects until
            // ResetDefaultLicenseLocation clears it; this lazy initialization is not synchronized.
            get
            {
                if(_lazyDefaultLicenseLocation == null)
                {
                    _lazyDefaultLicenseLocation = GetLicenceLocation();
                }

                return _lazyDefaultLicenseLocation;
            }
       }

       /// <summary>
       /// Makes the next read query the registry again, e.g. after the registry keys change.
       /// </summary>
       public static void  ResetDefaultLicenseLocation()
       {
           _lazyDefaultLicenseLocation = null;
       }

       /// <summary>
       /// Retrieve / Set the product's license location
       /// </summary>
       /// <remarks>LicenseLocation define where the product will look for it license. It can be a UNC Path, a Full file path,
       /// a port@host entry or a semi-colon list of above entries</remarks>
       /// <exception cref="LicenseException">Thrown if the license is currently checked out and the property cannot be modified</exception>
       public String LicenseLocation
       {
            get
            {
                // A null instance location falls back to the shared default, which is "" when the
                // registry has no entry.
                return _licenseLocation != null ? _licenseLocation : DefaultLicenseLocation;
            }
            set
            {
                if(_checkedOut)
                    throw new LicenseException("Cannot set the license location while the license is checked out.");

               _licenseLocation = value;
            }
       }

       /// <summary>
       /// Indicate if the license should fallback on prompting for the license fulfillment if it cannot find any
       /// </summary>
       /// <exception cref="LicenseException">Thrown if the license is currently checked out and the property cannot be modified</exception>
       public bool PromptForLicenseLocation
       {
            get
            {
                return _promptForLicenseLocation;
            }
            set
            {
                if(_checkedOut)
                    throw new LicenseException("Cannot change 'PromptForLicenseLocation' property while the license is checked out.");

                _promptForLicenseLocation = value;
            }
       }

       /// <summary>
       /// Retrieve / Set the hearbeat interval of the license.
       /// </summary>
       /// <remarks>The default value is 20 seconds</remarks>
       /// <exception cref="LicenseException">Thrown if the license is currently checked out and the property cannot be modified</exception>
       public Int32 HeartBeatInterval
       {
           get
           {
               return _heartBeatInterval;
           }
           set
           {
                if(_checkedOut)
                    throw new LicenseException("Cannot change 'HeartBeatInterval' property while the license is checked out.");

               _heartBeatInterval = value;
           }
       }

       /// <summary>
       /// Retrieve / Set the maximum retry number when the license server is down or the license location cannot be read
       /// </summary>
       /// <remarks>The default value is 5.</remarks>
       /// <exception cref="LicenseException">Thrown if the license is currently checked out and the property cannot be modified</exception>
       public Int32 ConnectionRetryCount
       {
            get
            {
                return _retryCount;
            }
            set
            {
                if(_checkedOut)
                    throw new LicenseException("Cannot change 'ConnectionRetryCount' property while the license is checked out.");

                _retryCount = value;
            }
       }

       /// <summary>
       /// Retrieve / Set the number of seconds the product waits until it retries establishing the connection 
       /// </summary>
       /// <remarks>The default value is 60s.</remarks>
       /// <exception cref="LicenseException">Thrown if the license is currently checked out and the property cannot be modified</exception>
       public Int32 ConnectionRetryInterval
       {
            get
            {
                return _retryInterval;
            }
            set
            {
                if(_checkedOut)
                    throw new LicenseException("Cannot change 'ConnectionRetryInterval' property while the license is checked out.");

                _retryInterval = value;
            }
       }

       /// <summary>
       /// Retrieve / Set the TCP timeout value applied to the client.
       /// </summary>
       /// <remarks>A value of 0 means no timeout, -1 means use default, all other values are in microseconds.</remarks>
       /// <exception cref="LicenseException">Thrown if the license is currently checked out and the property cannot be modified</exception>
       public Int32 TcpTimeout
       {
            get
            {
                return _tcpTimeout;
            }
            set
            {
                if(_checkedOut)
                    throw new LicenseException("Cannot change 'TcpTimeout' property while the license is checked out.");

                _tcpTimeout = value;
            }
       }
       	
	   public bool IsPermanent
       {
            get
            {
                // Treats 3650000 days or more as no expiry.
                return (_expireDays >= 3650000 ? true : false);
            }
       }

       public Int32 ExpireDays
       {
            get
            {
                // Returns 0 for permanent licenses, so callers must check IsPermanent before
                // reading 0 as expiring.
                return IsPermanent ? 0 : _expireDays;
            }
       }

       /// <summary>
       /// Retrieve license version information
       /// </summary>
       /// <exception cref="LicenseException">Thrown if the license is not checked out</exception>
       public LicenseInformation LicenseInfo
       {
           get
           {
               // Guarded because the information exists only after a successful checkout.
               if(!_checkedOut)
                   throw new LicenseException("Cannot retrieve license information before the license is check out.");

               return _licenseInformation;
           }
       }

       /// <summary>
       /// Checks out one licence of the feature from the license location, with this object's settings.
       /// </summary>
       /// <exception cref="LicenseException">Thrown if the license is already checked out or the licensing library
       /// cannot start a job</exception>
       /// <exception cref="LicenseCheckoutException">Thrown if the checkout is refused</exception>
       public unsafe void CheckOut(string feature, string version, string userName, string hostName,
           LicenseCheckOutMode mode, LicenseReusePolicy reusePolicy)
       {
           if(_checkedOut)
               throw new LicenseException("The license is already checked out.");

           lm_handle* job;
           if(NativeMethods.lc_new_job(&job) != 0)
               throw new LicenseException("Cannot start a licensing job.");
           _job = new IntPtr(job);

           NativeMethods.lc_set_attr(job, NativeMethods.LM_A_LICENSE_FILE, LicenseLocation);
           NativeMethods.lc_set_attr(job, NativeMethods.LM_A_PROMPT_FOR_FILE, _promptForLicenseLocation ? 1 : 0);
           NativeMethods.lc_set_attr(job, NativeMethods.LM_A_RETRY_COUNT, _retryCount);
           NativeMethods.lc_set_attr(job, NativeMethods.LM_A_RETRY_INTERVAL, _retryInterval);
           NativeMethods.lc_set_attr(job, NativeMethods.LM_A_CHECK_INTERVAL, _heartBeatInterval);
           NativeMethods.lc_set_attr(job, NativeMethods.LM_A_TCP_TIMEOUT, _tcpTimeout);
           if(userName != null)
               NativeMethods.lc_set_attr(job, NativeMethods.LM_A_USER_OVERRIDE, userName);
           if(hostName != null)
               NativeMethods.lc_set_attr(job, NativeMethods.LM_A_HOST_OVERRIDE, hostName);

           int result = NativeMethods.lc_checkout(job, feature, version, 1, (int)mode, (int)reusePolicy);
           if(result != 0)
           {
               try
               {
                   ThrowCheckoutException(result);
               }
               finally
               {
                   NativeMethods.lc_free_job(job);
                   _job = IntPtr.Zero;
               }
           }

           config* licenseFileInfo = NativeMethods.lc_auth_data(job, feature);
           _pFeature = feature;
           _licenseInformation = licenseFileInfo == null ? null : new LicenseInformation(licenseFileInfo);
           _expireDays = NativeMethods.lc_expire_days(job, licenseFileInfo);
           _checkedOut = true;
       }

       /// <summary>
       /// Heartbeat
       /// </summary>
       /// <remarks>Call this method on a regular interval to ensure the license have not been revoked</remarks>
       /// <exception cref="LicenseException">Thrown if the heartbeat fails</exception>
       public unsafe void Heartbeat()
       {
           // Returns quietly when not checked out, so calling it on a timer before checkout is
           // harmless.
           if(!_checkedOut)
               return;

           // Any nonzero result from lc_heartbeat is treated as a failure, and the library's error
           // text is thrown.
           if(NativeMethods.lc_heartbeat((lm_handle*)_job.ToPointer(), 0, 0) != 0)
               ThrowException();
       }

       private static unsafe void ThrowException(lm_handle* pJob)
       {
           throw new LicenseException(Marshal.PtrToStringAnsi(new IntPtr(NativeMethods.lc_errstring(pJob))));
       }

       private unsafe void ThrowException()
       {
           throw new LicenseException(Marshal.PtrToStringAnsi(new IntPtr(NativeMethods.lc_errstring(
               (lm_handle*)_job.ToPointer()))));
       }

       /// <summary>
       /// Carries both the checkout code, for the localized message, and the native error text as
       /// InternalMessage.
       /// </summary>
       private unsafe void ThrowCheckoutException(int checkoutResult)
       {
           IntPtr temp = new IntPtr(NativeMethods.lc_errstring((lm_handle*)_job.ToPointer()));
           throw new LicenseCheckoutException(checkoutResult, Marshal.PtrToStringAnsi(temp));
       }

        /// <summary>
        /// The per-user entry takes precedence over the machine-wide one; empty values count as
        /// missing. Returns "" rather than null, so the cache in DefaultLicenseLocation stays
        /// filled.
        /// </summary>
        private static String GetLicenceLocation()
        {
	        String LicenseValue = null;

	        // 1 - Try to read a license location in registry

            // Check the current drarovex location
            LicenseValue = GetRegistryKeyValue(Registry.CurrentUser, DrarovexFlexLMKey, DrarovexFlexLMValue);
            if(LicenseValue != null && (LicenseValue.Length > 0))
			        return LicenseValue;

            LicenseValue = GetRegistryKeyValue(Registry.LocalMachine, FlexLMLocalMachineKey,
                FlexLMLocalMachineValue);
            if(LicenseValue != null && (LicenseValue.Length > 0))
			        return LicenseValue;

            return "";
        }

        // -------------------------------------------------------------------
        // Read a registry key
        // -------------------------------------------------------------------
        private static String GetRegistryKeyValue(RegistryKey parentKey, String keyName, String keyValue)
        {
            RegistryKey subKey = null;
            String str = null;
            Object obj = null;
            try
            {
                // Opened read-only; the finally block closes the key even if GetValue throws.
                subKey = parentKey.OpenSubKey(keyName, false);
                if(subKey != null)
                {
                    obj = subKey.GetValue(keyValue);
                    if(obj != null)
                    {
                        // Non-string registry values are converted with ToString.
                        str = obj.ToString();
                        if(str.Length > 0)
                            return str;
                    }
                }
            }
            finally
            {
                if(subKey != null)
                    subKey.Close();
            }

            // Reached only when the value is missing or empty, so this returns null or "".
            return str;
        }

        private static String DrarovexFlexLMKey			= "Software\\DRAROVEX\\Shared\\Licence";
        private static String DrarovexFlexLMValue			= "Licence_file";
        private static String FlexLMLocalMachineKey      = "Software\\FlexLM License Manager";
        private static String FlexLMLocalMachineValue    = "DRAROVEX_LICENSE_FILE";

        private IntPtr _job;
        private String _pFeature;
        private bool _checkedOut;
        private String _licenseLocation;
        private bool _promptForLicenseLocation;
        private static String _lazyDefaultLicenseLocation;
        private Int32 _retryCount;
        private Int32 _retryInterval;
        private Int32 _checkInterval;
        private Int32 _heartBeatInterval;
        private Int32 _tcpTimeout;
        private Int32 _expireDays;
        private LicenseInformation _licenseInformation;
    }
}
