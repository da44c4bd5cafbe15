/*
 * Contract for removing the cookies stored for a given URL.
 */
using System;

namespace Garletor.Desktop.Platform.Controls.Browser
{
    [Obsolete("Use WebView2 instead of WebBrowser and its own CookieManager.")]
    public interface ICookieManager
    {
        void ClearCookiesFor(string url);
    }
}
