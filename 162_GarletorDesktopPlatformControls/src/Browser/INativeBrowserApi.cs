using System;

namespace Garletor.Desktop.Platform.Controls.Browser
{
    /// <summary>
    /// Defines the API for retrieving Internet Explorer/WebBrowser cookies.
    /// </summary>
    [Obsolete("Use WebView2 instead of WebBrowser.")]
    public interface INativeBrowserApi
    {
        bool ClearCookie(string url, string cookieName);
        string GetAllCookiesFor(string uri);
        /// <summary>
        /// Reports the last error, as the other members return only a flag or text.
        /// </summary>
        Exception GetLastException();
    }
}
