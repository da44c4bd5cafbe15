using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.UI.Viewer
{
    /// <summary>
    /// The entry viewer's page: a web browser that the HtmlDriver fills with the entry's layout, with the
    /// scripting host its scripts call. It passes on the user's requests from the page: a right click, a key, a
    /// double click to edit, a link to another entry, a zoom with Ctrl and the wheel.
    /// </summary>
    public class HtmlControl : UserControl
    {
        /// <summary>
        /// A link to another entry: "clink:" and the entry's number.
        /// </summary>
        private const string EntryLinkPrefix = "clink:";

        /// <summary>
        /// The zoom step of one wheel notch.
        /// </summary>
        private const int ZoomStep = 10;

        private static readonly ILog _Log = LogManager.GetLogger(typeof(HtmlControl));
        private readonly HtmlDriver _Driver = new HtmlDriver();
        private readonly WebBrowser _Browser;
        private TermbaseStatus _Termbase;
        private IIndex _Source;
        private IIndex _Target;

        public event EditorRightClickHandler EditorRightClick;

        public event EditorKeypressHandler EditorKeyPress;

        /// <summary>
        /// The user asks to edit the entry shown (a double click on the page).
        /// </summary>
        public event Action EditStart;

        /// <summary>
        /// The page shows another pair of indexes than before.
        /// </summary>
        public event IndicesChangedHandler IndicesChanged;

        public event CrossReferenceClickedHandler CrossReferenceClicked;

        /// <summary>
        /// The user zooms by the given difference (Ctrl and the mouse wheel).
        /// </summary>
        public event ZoomChangeHandler ZoomChange;

        public HtmlControl()
        {
            _Browser = new WebBrowser
            {
                Dock = DockStyle.Fill,
                AllowWebBrowserDrop = false,
                IsWebBrowserContextMenuEnabled = false,
                ScriptErrorsSuppressed = true
            };
            Controls.Add(_Browser);
            _Driver.SetBrowser(_Browser);
            try
            {
                _Driver.SetScriptingHost(Host);
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is NotImplementedException)
            {
                // The host's COM-visible wrapper is not registered on this machine (or, under Mono, COM objects can't
                // be activated at all): the page shows, but its scripts can't call the host.
                _Log.Warn(ex.Message);
            }
            _Driver.EditorRightClick += () => EditorRightClick?.Invoke();
            _Driver.EditorKeyPress += keys => EditorKeyPress?.Invoke(keys);
            _Driver.DocumentComplete += Driver_DocumentComplete;
            _Browser.Navigating += Browser_Navigating;
            MouseWheel += HtmlControl_MouseWheel;
        }

        public ScriptingHost Host { get; } = new ScriptingHost();

        /// <summary>
        /// The termbase of the entry shown: its name heads printed pages, and its indexes are those shown.
        /// </summary>
        public TermbaseStatus Termbase
        {
            get { return _Termbase; }
            set
            {
                _Termbase = value;
                if (value == null)
                {
                    return;
                }

                _Driver.TermbaseName = value.Termbase?.Name;
                if (value.Source != _Source || value.Target != _Target)
                {
                    _Source = value.Source;
                    _Target = value.Target;
                    IndicesChanged?.Invoke(_Source, _Target);
                }
            }
        }

        public int Zoom
        {
            get { return _Driver.Zoom; }
            set { _Driver.Zoom = value; }
        }

        public void SetHtml(string html)
        {
            _Driver.SetHtml(html);
        }

        public void SetBackground(Color color)
        {
            _Driver.SetBackground(color);
        }

        public void ExecCommand(string command)
        {
            _Driver.ExecCommand(command);
        }

        public object InvokeScript(string script)
        {
            return _Driver.InvokeScript(script);
        }

        public object InvokeScript(string script, object[] args)
        {
            return _Driver.InvokeScript(script, args);
        }

        public string GetEditorStatus()
        {
            return _Driver.GetEditorStatus();
        }

        public void Print()
        {
            _Driver.Print();
        }

        /// <summary>
        /// A zoom for every viewer: the default layout's page takes it; other layouts keep their own.
        /// </summary>
        public void ZoomChangedByIndexForDefaultLayout(int percent)
        {
            if (_Termbase != null && _Termbase.Layout != null && _Termbase.Layout.IsDefaultLayout())
            {
                Zoom = percent;
            }
        }

        private void Driver_DocumentComplete()
        {
            if (_Browser.Document != null)
            {
                _Browser.Document.AttachEventHandler("ondblclick", (sender, e) => EditStart?.Invoke());
            }
        }

        /// <summary>
        /// A link to another entry opens that entry; other links load as the page asks.
        /// </summary>
        private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = Uri.UnescapeDataString(e.Url.OriginalString);
            if (!url.StartsWith(EntryLinkPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            e.Cancel = true;
            int entryId;
            if (_Termbase == null || !int.TryParse(url.Substring(EntryLinkPrefix.Length), out entryId))
            {
                return;
            }

            IEntry entry = _Termbase.Termbase.Entries.Item(entryId);
            TermHit hit = TermHit.FromEntry(_Termbase.Id, _Termbase.Source.Label, entry);
            if (hit != null)
            {
                CrossReferenceClicked?.Invoke(hit);
            }
        }

        private void HtmlControl_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                ZoomChange?.Invoke(e.Delta > 0 ? ZoomStep : -ZoomStep);
            }
        }
    }
}
