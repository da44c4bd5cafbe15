/*
 * A dynamic command that opens a stored URL through the Windows shell, so the default handler
 * registered for its scheme receives it. The constructors chain, so each overload only adds the
 * icon or size on top of the shorter one.
 */
using System.Diagnostics;
using System.Drawing;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    class BrowseUrlAction : AbstractDynamicAction
    {
        private string _url;

        public BrowseUrlAction(string id, string text, string url, Icon icon)
            : this(id, text, url)
        {
            Icon = icon;
        }

        /// <summary>
        /// Runs the three-argument constructor, then sets the icon, then the size.
        /// </summary>
        public BrowseUrlAction(string id, string text, string url, ActionSize size, Icon icon)
            : this(id, text, url, icon)
        {
            Size = size;
        }

        public BrowseUrlAction(string id, string text, string url)
            : base(id, text)
        {
            _url = url;
            // The tooltip is fixed here; changing Url later does not update it.
            ToolTipText = url;
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public override void Execute()
        {
            // NOTE:
            // 
            //  Setting UseShellExecute=false will cause a Win32 exception 
            //  to be thrown for the mailto: links.
            // 
            ProcessStartInfo psi = new ProcessStartInfo(_url);
            psi.UseShellExecute = true;
            Process.Start(psi);
        }
    }
}
