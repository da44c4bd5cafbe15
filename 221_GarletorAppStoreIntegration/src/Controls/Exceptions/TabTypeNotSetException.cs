/*
 * Raised when TabType is still NotSet as an automation peer is requested. The parameterless
 * constructor supplies a fixed explanatory message.
 */
using System;

namespace Garletor.AppStoreIntegration.Controls.Exceptions
{
    public class TabTypeNotSetException : Exception
    {
        public TabTypeNotSetException() : base("The TabType is set to 'NotSet', which is not a valid state for creating an AutomationPeer.")
        {
        }

        public TabTypeNotSetException(string message) : base(message)
        {
        }

        public TabTypeNotSetException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
