/*
 * Carries a service failure together with an optional XML error document, from which it reads an
 * error code and message and picks a user-facing Message. Constructors that take the XML store it
 * in a private property; the others leave it null, so Message falls back to the base text.
 * GetObjectData writes the XML as a string and the serialization constructor parses it back, so
 * the document survives a round trip.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
    [Serializable]
    public class BeGlobalException : Exception
    {
        public BeGlobalException(string message) : base(message)
        {
        }

        public BeGlobalException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public BeGlobalException(XDocument errorDetails, string message) : base(message)
        {
            ErrorDetails = errorDetails;
        }

        public BeGlobalException(XDocument errorDetails, string message, Exception innerException) : base(message, innerException)
        {
            ErrorDetails = errorDetails;
        }

        protected BeGlobalException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // GetObjectData always adds this key, holding null when there was no document, so a
            // null check is enough here.
            var details = info.GetString("ErrorDetails");
            if (details != null)
            {
                ErrorDetails = XDocument.Parse(details);
            }
        }

        public string BeGlobalErrorCode
        {
            get
            {
                if (ErrorDetails != null)
                {
                    // Takes the first error_code element at any depth, matched by a name with no
                    // XML namespace; a missing document or element gives an empty string rather
                    // than null.
                    var codeElement = ErrorDetails.Descendants("error_code").FirstOrDefault();
                    if (codeElement != null)
                    {
                        return codeElement.Value;
                    }
                }

                return string.Empty;
            }
        }

        public string BeGlobalErrorMessage
        {
            get
            {
                if (ErrorDetails != null)
                {
                    var msgElement = ErrorDetails.Descendants("error_message").FirstOrDefault();
                    if (msgElement != null)
                    {
                        return msgElement.Value;
                    }
                }

                return string.Empty;
            }
        }

        public override string Message
        {
            get
            {
                if (ErrorDetails == null)
                {
                    return base.Message;
                }

                // Only the listed codes get replacement texts from StringResources; any other
                // code, including the empty one, keeps the base message. For example, code 2005
                // yields the FreeDailyLimitExceeded text with Environment.NewLine filled into its
                // placeholder.
                switch (BeGlobalErrorCode)
                {
                    case "1009":
                    return StringResources.ConnectionTest_AccountFailed;

                    case "2039":
                    return string.Format(StringResources.BeGlobal_ServerError, StringResources.BeGlobalError_2039InvalidEmail);

                    case "2004":
                    case "2005":
                    case "2006":
                    return string.Format(StringResources.BeGlobalError_FreeDailyLimitExceeded, Environment.NewLine);

                    default:
                    return base.Message;

                }
            }
        }

        private XDocument ErrorDetails { get; set; }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Stored as XML text or null, then the base call adds the standard exception data.
            info.AddValue("ErrorDetails", ErrorDetails != null ? ErrorDetails.ToString() : null);
            base.GetObjectData(info, context);
        }
    }
}
