/*
 * Fills one element of a local welcome page in a WebBrowser with HTML built from a named tab
 * descriptor. Update acts only when the browser's current URL is the Welcome page this instance
 * was created for. It then replaces the element's inner HTML, calls the page's hideNewProject
 * script, and runs the AfterUpdate hook. Subclasses can override the element update and the hook.
 */
using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Start.Splash
{
    class WelcomeTabPage
    {
        string _htmlPageName;
        string _tabConfigurationName;
        string _htmlId;

        public WelcomeTabPage(WebBrowser browser, TabConfiguration tabConfiguration, string tabConfigurationName, string htmlPageName, string htmlId = "Content")
        {
            Browser = browser;
            TabConfiguration = tabConfiguration;
            _htmlPageName = htmlPageName;
            _tabConfigurationName = tabConfigurationName;
            _htmlId = htmlId;
        }

        public void Update()
        {
            // Returns silently when no document is loaded or a different page is showing.
            if (Browser == null || Browser.Document == null || !IsCurrentPage(Browser.Url)) return;

            var contentElement = Browser.Document.GetElementById(_htmlId);
            if (contentElement != null)
            {
                Update(contentElement);
                // The script runs only when the element is found, while AfterUpdate runs either
                // way.
                Browser.Document.InvokeScript("hideNewProject");
            }

            AfterUpdate();
        }

        public bool IsCurrentPage(Uri uri)
        {
            if (uri == null) return false;

            var path = string.Format("Welcome\\{0}", _htmlPageName);
            return uri.IsFile && string.IsNullOrEmpty(uri.Host) && uri.LocalPath.EndsWith(path, StringComparison.InvariantCultureIgnoreCase);
        }

        protected WebBrowser Browser { get; private set; }
        protected TabConfiguration TabConfiguration { get; private set; }

        protected virtual void Update(HtmlElement contentElement)
        {
            TabDescriptor descriptor;
            // The result of TryGetValue is ignored, so an unknown name passes a null descriptor on
            // to TabHtmlBuilder.Build.
            TabConfiguration.Tabs.TryGetValue(_tabConfigurationName, out descriptor);

            contentElement.InnerHtml = GetHtml(descriptor);
        }

        protected virtual void AfterUpdate()
        {
        }

        string GetHtml(TabDescriptor tabDescriptor)
        {
            return TabHtmlBuilder.Build(tabDescriptor);
        }        
    }
}
