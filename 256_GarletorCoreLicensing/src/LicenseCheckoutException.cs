using System;

namespace Garletor.Core.Licensing
{
    /// <summary>
    /// Values match the return codes of the native checkout call, so an unlisted code still casts
    /// to this enum but prints as a bare number.
    /// </summary>
    public enum LicenseCheckoutExceptionId
    {
        LicenseExpired = -10,
        UsersQueued = -24,
        LicenseServerBusy = -20,
        OldVersion = -21,
        NoServerFeature = -18,
        NoFeature = -5,
        NoLicenseServer = -13,
        MaxUsersReached = -4,
        MaxLimitReached = -87,
        CannotConnect = -15,
        LicenseServerRestarting = -23,
        InvalidVersion = -77,
        InvalidSystemDate = -88,
        InvalidParameter = -42,
        AuthenticationFailed = -33,
        SignatureMismatch = -8,
        LicenseFileNotSet = -1
    }

    public class LicenseCheckoutException : LicenseException
    {
        /// <summary>
        /// The base message is resolved from resources before the id is stored, so the lookup never
        /// depends on instance state.
        /// </summary>
        internal LicenseCheckoutException(int checkOutResult, string internalMessage) : base(InitExceptionType(checkOutResult))
        {
            _id = (LicenseCheckoutExceptionId)checkOutResult;
    	    _internalMessage = internalMessage;
        }

        /// <summary>
        /// Builds the resource key from the enum name, e.g. -10 gives
        /// "LicenseCheckoutExceptionId_LicenseExpired". An unlisted code gives a numeric name such
        /// as "LicenseCheckoutExceptionId_-99".
        /// </summary>
        internal static string InitExceptionType(int checkOutResult)
        {
            string data0 = null;
            string data1 = null;
            string value = null;
            LicenseCheckoutExceptionId id = (LicenseCheckoutExceptionId)checkOutResult;

            // create a new String that does not depend on the enumeration type name
            data0 = "LicenseCheckoutExceptionId_";
            // Renaming an enum member changes its resource key, so the resource entries must be
            // renamed with it.
            data1 = id.ToString();
    	    value = String.Concat(data0, data1);

            // retrieve message from dll resource
    	    data0 = Resources.GetString(value);
            return data0;
        }

       /// <summary>
       /// Retrieve internal exceptione message (if any)
       /// </summary>
       /// <remarks>This is the text returned by lc_errstring</remarks>
       public string InternalMessage
       {
            get
            {
                return _internalMessage;
            }
            
       }

       /// <summary>
       /// Exception id. 
       /// </summary>
       /// <remarks>This enum is based on the return code of the lc_checkout function. (See FlexLM reference)</remarks>
       public LicenseCheckoutExceptionId ExceptionId
       {
            get
            {
                return _id;
            }
       }

       private string _internalMessage;
       private LicenseCheckoutExceptionId _id;
    }
}
