using System;
using System.ComponentModel;

namespace Garletor.Tools.Msi
{
    /// <summary>
    /// Represents exceptions related to Windows installer operations.
    /// </summary>
    public class MSIException : Win32Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MSIException"/> class with the specified error code.
        /// </summary>
        /// <param name="win32Error">The win32 error.</param>
        public MSIException(int win32Error)
            : base(win32Error)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MSIException"/> class with the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public MSIException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MSIException"/> class with the specified error code and message.
        /// </summary>
        /// <param name="win32Error">The win32 error.</param>
        /// <param name="message">The message.</param>
        public MSIException(int win32Error, string message)
            : base(win32Error, message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MSIException"/> class with the specified message and inner 
        /// exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public MSIException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
