/*
 * Exception that carries a uint error code and a message, read back through the two getter
 * methods. Neither constructor passes the message to the base Exception, so the Message property
 * keeps its default text.
 */
using System;

namespace SentinelRMSDecode.RMSException
{
    public class RMSLicenseDecodeException : Exception
    {
        #region Instance_Variables

        private readonly uint ErrorCode;
        private readonly string ErrorMessage;

        #endregion //Instance_Variables

        #region Class_Constructor

        public RMSLicenseDecodeException(uint errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// With no arguments, the code becomes 0, the same value as VLScg_SUCCESS, and the message
        /// becomes empty.
        /// </summary>
        public RMSLicenseDecodeException()
        {
            ErrorCode = 0;
            ErrorMessage = "";
        }

        #endregion //Class_Constructor

        #region Class_Setter_Getter

        public uint getErrorCode()
        {
            return ErrorCode;
        }

        public string getErrorMessage()
        {
            return ErrorMessage;
        }

        #endregion //Class_Setter_Getter
    }
}
