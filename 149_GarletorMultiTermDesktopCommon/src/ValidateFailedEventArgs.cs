using System;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Tells why a value a control validated was refused.
    /// </summary>
    public class ValidateFailedEventArgs : EventArgs
    {
        public ValidateFailedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
