/*
 * Holds the license-file record for a checked-out feature, which License.CheckOut builds from
 * lc_auth_data. It also defines the reuse-policy and checkout-mode values that CheckOut casts to
 * int for lc_checkout. The constructor copies the needed native fields into managed strings and
 * integers at once, so the object keeps no native pointer. CustomVendorData parses the
 * vendor-defined string lazily on first access.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Garletor.Core.Licensing
{
    /// <summary>
    /// Passed unchanged as an int to lc_checkout; the named values other than Site and None are the
    /// single bits 1, 2, 4 and 8.
    /// </summary>
    public enum LicenseReusePolicy
    {
        Site     = 0,
        User     = 1,
        Host     = 2,
        Display  = 4,        
        Vendor   = 8,         
        None     = 16384 
    }

    /// <summary>
    /// Cast to int by License.CheckOut and handed to lc_checkout as its mode argument.
    /// </summary>
    public enum LicenseCheckOutMode
    {
        Nowait      = 0,           
        Wait        = 1,
        Queue       = 2,
        LocalTest   = 3
    }


    public class LicenseInformation
    {
        /// <summary>
        /// Each pointer field is converted with PtrToStringAnsi only when it is non-null, so a
        /// missing notice, feature, vendor definition or vendor info leaves the matching field null
        /// instead of failing.
        /// </summary>
        internal unsafe LicenseInformation(config* pLicenseFileInfo)
        {
            IntPtr temp;
            if(pLicenseFileInfo->notice != null)
            {
                temp = new IntPtr(pLicenseFileInfo->notice);
                _notice = Marshal.PtrToStringAnsi(temp);
            }
            
            _users = pLicenseFileInfo->users;
            _upgradeCount = pLicenseFileInfo->upgradecount;
            _upgradeRemaining = pLicenseFileInfo->upgraderemaining;
            _lazyVendorData = null;

            if(&(pLicenseFileInfo->pVersion[0]) != null)
            {
                temp = new IntPtr(&(pLicenseFileInfo->pVersion[0]));
                _version = Marshal.PtrToStringAnsi(temp);
            }

            if(pLicenseFileInfo->pFeaturename != null)
            {
                temp = new IntPtr(pLicenseFileInfo->pFeaturename);
                _feature = Marshal.PtrToStringAnsi(temp);
            }

            if(pLicenseFileInfo->pVendorDefined != null)
            {
                temp = new IntPtr(pLicenseFileInfo->pVendorDefined);
                _vendorDefinition = Marshal.PtrToStringAnsi(temp);
            }

            if(pLicenseFileInfo->jpleveldata != null)
            {
                temp = new IntPtr(pLicenseFileInfo->jpleveldata);
                _vendorInfo = Marshal.PtrToStringAnsi(temp);
            }
        }

        public Int32 Users
        {
            get
            {
               return _users;
            }
        }

        public String Notice
        {
            get
            {
                return _notice;
            }
        }

        public String VendorDefinition
        {
            get
            {
                return _vendorDefinition;
            }
        }

        public String VendorInfo
        {
            get
            {
                return _vendorInfo;
            }
        }

        public bool IsTrial
        {
            get
            {
                // A case-sensitive substring test on the notice text, so a notice such as
                // "ISSUER;TRIAL=1" counts as a trial and a null notice does not.
                return (Notice != null && Notice.Contains("TRIAL=1"));
            }
        }

        /// <summary>
        /// Retrieve custom vendor data for arbitrary storage found in license file or statically built behind the license server
        /// </summary>
        /// <remarks>A dictionary of the vendor data key/value pairs</remarks>
        public Dictionary<String, String> CustomVendorData
        {
            get
            {
                // Built once on first read and then cached; every later call returns the same
                // dictionary instance, so changes a caller makes to it stay visible.
                if(_lazyVendorData == null)
                {
                    _lazyVendorData = new Dictionary<String, String>();

                    if(VendorDefinition != null)
                    {
                        char[] temp = new char[1];
                        temp[0] = ';';
                        String[] tokens = VendorDefinition.Split(temp);

                        for(int pos = 0; pos < tokens.Length; ++pos)
                        {
                            String keyVal = tokens[pos];
                            char[] kTemp = new char[1];
                            kTemp[0] = '=';
                            String[] keyValue = keyVal.Split(kTemp);
                            // Only tokens with exactly one '=' become entries: "a=1;b=2;;c;d=e=f"
                            // yields a→1 and b→2, while the empty token, "c" and "d=e=f" are
                            // skipped. A key repeated in the string makes Dictionary.Add throw
                            // ArgumentException.
                            if(keyValue.Length == 2)
                                _lazyVendorData.Add(keyValue[0], keyValue[1]);
                        }
                    }
                }

                return _lazyVendorData;
            }
        }

        private Int32 _users;
        private String _notice;
        private String _vendorDefinition;
        private Int32 _upgradeCount;
        private Int32 _upgradeRemaining;
        private Dictionary<String, String> _lazyVendorData;
        private String _vendorInfo;
        private String _version;
        private String _feature;
    }
}
