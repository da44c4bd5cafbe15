using System;
using System.Runtime.Serialization;

namespace Garletor.Core.Utilities.Logging
{
    /// <summary>
    /// Defines an exception that is filtered in mend when preparing information for 
    /// public consumption.
    /// Throw exceptions of this type when you want to notify the system to be very
    /// careful when presenting it at a more public level without further context resolution
    /// For instance, a financial account number being incorrect in a request, etc.
    /// </summary>
    [Serializable]
    public class FilteredExceptionMessage : Exception
    {
        /// <summary>
        /// Construct a FilteredExceptionMessage.
        /// </summary>
        public FilteredExceptionMessage()
        {
        }
         /// <summary>
         /// Construct a FilteredExceptionMessage with a message.
         /// </summary>
        public FilteredExceptionMessage(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Construct a FilteredExceptionMessage with an underlying exception and message.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="message"></param>
        public FilteredExceptionMessage(String message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Construct a Structured FilteredExceptionMessage.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected FilteredExceptionMessage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    } 
}
