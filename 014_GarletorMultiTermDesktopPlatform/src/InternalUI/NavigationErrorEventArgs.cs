using System;
using System.Net;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// Represents an event argument class related to the navigation process within internal Control Panel's web page.
    /// </summary>
    /// <remarks>Used internally.</remarks>
	public class NavigationErrorEventArgs : EventArgs
    {
        public NavigationErrorEventArgs(HttpStatusCode statusCode)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// Only the constructor sets this, so handlers can read the status code but not replace it.
        /// </summary>
        public HttpStatusCode StatusCode { get; private set; }
    }
}
