/*
 * Drives the WebBrowser that renders term entries. HTML strings and temporary file paths are
 * queued together with an optional background color and shown one at a time. ShowHtml loads the
 * head of the queue, and _Browser_DocumentCompleted removes it, applies its color and the current
 * zoom, then shows only the newest pending item. The driver also forwards editor key presses,
 * publishes editor status changes reported by page script, and keeps focus where it was while a
 * file page with an applet loads. SetBrowser and SetScriptingHost must be called before content is
 * shown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Notifications;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.Html;
using static Garletor.TranslationStudio.Terminology.TermbaseViewer.TermbaseSearch.AppletScripts.TermbaseViewer;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
    class HtmlDriver
    {
        WebBrowser _Browser = null;

        int _Zoom = 100;

        /// <summary>
        /// Queue shared with _ColorList by index; index 0 is the item being shown or waiting to be
        /// shown.
        /// </summary>
        List<string> _ContentList = new List<string>(); // list of strings to hold the documentText
        List<Color?> _ColorList = new List<Color?>();  // list of background colors
        /// <summary>
        /// Template whose *R*, *G* and *B* placeholders are replaced with color components by
        /// SetBackground.
        /// </summary>
        const string _BackgroundColor = "BACKGROUND-COLOR: rgb(*R*,*G*,*B*)";
        /// <summary>
        /// Toggles on each PreviewKeyDown, so only the first of each pair of calls is forwarded.
        /// </summary>
        bool _SkipDuplicateKeypress = false;
        Color? _BgColor = null;
        Color? _PreviousBgColor = null;
        /// <summary>
        /// Last HTML accepted by SetHtml. A repeat with the same color is ignored; ShowUrl and
        /// ShowTemporaryFile reset it so that a later identical string is shown again.
        /// </summary>
        string _PreviousHtml = null;
        const string DEFAULT_MARGIN = "0.750000";
		readonly PreserveFocusUtility _preserveFocusUtility = new PreserveFocusUtility();

		public event EditorKeypressHandler EditorKeyPress;
		public string TermbaseName { get; set; }
		public event Action DocumentComplete;

		/// <summary>
		/// A browser without a document gets empty text so that a document exists for later writes
		/// and script calls.
		/// </summary>
		public void SetBrowser(WebBrowser browser)
        {
            _Browser = browser;
            if (null == _Browser.Document)
            {
                _Browser.DocumentText = "";
            }
            _Browser.DocumentCompleted += _Browser_DocumentCompleted;
            _Browser.PreviewKeyDown += _Browser_PreviewKeyDown;
        }

        void _Browser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (_SkipDuplicateKeypress)
            {
                _SkipDuplicateKeypress = false;
                return;
            }
            _SkipDuplicateKeypress = true;

            if (null != EditorKeyPress)
                EditorKeyPress(e.Modifiers | e.KeyCode);
        }
		string _LastEditStatus = "";

		/// <summary>
		/// When no status is passed, page script getEditorStatus is asked, and a null result counts
		/// as empty. A notification is published only when the status differs from the last one
		/// published.
		/// </summary>
		private void PublishEditorEditStatusChangedNotification(string status = null)
		{
			if (status == null)
			{
				object st = InvokeScript("getEditorStatus");
				status = st == null ? string.Empty : st.ToString();
			}

			if (status.Equals(_LastEditStatus))
				return;

			_LastEditStatus = status;
			Notification.Publish( new EditorEditStatusChangedNotification(status));
		}

        public object InvokeScript(string script)
        {
            object retVal = _Browser.Document.InvokeScript(script);
            return retVal;
        }

		public object InvokeScript(string script, object[] args)
		{
			object retVal = _Browser.Document.InvokeScript(script, args);
			return retVal;
		}

		public int Zoom
        {
            get => _Zoom;
			set => SetZoom(value);
		}

        /// <summary>
        /// Values of 1 or less are ignored. The zoom is stored even when there is no body yet, so
        /// it can be reapplied after the next load. At 200, the body gets "zoom: 200%;width: 49%;",
        /// because 10000/200-1 = 49. Existing zoom and width declarations are dropped and the rest
        /// are kept in lower case.
        /// </summary>
        void SetZoom(int percent)
        {
            if (percent <= 1)
                return;

            _Zoom = percent;

            if (_Browser == null
                || _Browser.Document == null
                || _Browser.Document.Body == null
                || _Browser.Document.Body.Style == null)
            {
                return;
            }

            // This hack takes whatever is in the body style and tacks on the zoom

            StringBuilder newStyle = new StringBuilder("zoom: " + percent.ToString() + "%;width: " + (10000 / percent - 1).ToString() + "%;");
            foreach (string style in _Browser.Document.Body.Style.ToLower().Split(';'))
            {
                if (style.IndexOf("zoom") == -1 && style.IndexOf("width") == -1)
                {
                    newStyle.Append(style);
                    newStyle.Append(";");
                }
            }

            _Browser.Document.Body.Style = newStyle.ToString();

        }

        /// <summary>
        /// Consumes the pending background color in every case. While a page is still loading, the
        /// content only waits in the queue for DocumentCompleted.
        /// </summary>
        public void SetHtml(string content)
        {
            if (_PreviousHtml == content && _PreviousBgColor == _BgColor)
            {
                _BgColor = null;
                return;
            }
            _ContentList.Add(content);
            _ColorList.Add(_BgColor);
            _PreviousHtml = content;
            _PreviousBgColor = _BgColor;
            _BgColor = null;
            if (!_BusyDisplaying)
            {
                ShowHtml();
            }
        }

        const int ANIMATED_APPLET_LOADING_DURATION = 10000;
        Timer _appletLoadingTimer;
        ScriptingHost _scriptingHost;
        /// <summary>
        /// The first access creates the timer with a 10-second interval; every later access,
        /// including Stop, sets it to one second.
        /// </summary>
        Timer AppletLoadingTimer
        {
            get
            {
                if (_appletLoadingTimer == null)
                {
                    _appletLoadingTimer = new Timer();
                    _appletLoadingTimer.Interval = ANIMATED_APPLET_LOADING_DURATION;
                    _appletLoadingTimer.Tick += TimerOnTick;
                }
                else
                {
                    _appletLoadingTimer.Interval = ANIMATED_APPLET_LOADING_DURATION / 10;
                }
                return _appletLoadingTimer;
            }
        }

        bool _BusyDisplaying = false;
        bool _HeadDisplayed = false;
        readonly object _syncRoot = new object();

        /// <summary>
        /// A queue head that is an existing file path is navigated to, with focus saved until the
        /// applet reports it has loaded or the timer fires. Any other text is written as
        /// DocumentText; an empty string is dropped and the next item is tried. With no document,
        /// nothing is shown and _BusyDisplaying stays false.
        /// </summary>
        private void ShowHtml()
        {
            lock (_syncRoot)
            {
                string html = _ContentList[0];

                if (File.Exists(html))
                {
                    _BusyDisplaying = true;
                    _HeadDisplayed = true;

					_preserveFocusUtility.PreserveFocus(_Browser);
                    _scriptingHost.OnAppletLoaded += _scriptingHost_OnAppletLoaded;

                    _Browser.Navigate(html);
                    AppletLoadingTimer.Start();
                }
                else
                {
                    if (_Browser.Document != null)
                    {
                        _Browser.Document.Write(string.Empty);
                        if (string.IsNullOrEmpty(html))
                        {
                            _ContentList.RemoveAt(0);
                            _ColorList.RemoveAt(0);
                            if (_ContentList.Count > 0)
                            {
                                ShowHtml();
                            }
                            return;
                        }

                        _BusyDisplaying = true;
                        _HeadDisplayed = true;
                        _Browser.DocumentText = html;
                    }
                }
             
            }
        }

        /// <summary>
        /// Unsubscribes itself, so each file navigation restores focus only once through this path.
        /// </summary>
        void _scriptingHost_OnAppletLoaded()
        {
			_preserveFocusUtility.RestoreFocus();
			_scriptingHost.OnAppletLoaded -= _scriptingHost_OnAppletLoaded;
        }

        private void TimerOnTick(object sender, EventArgs e)
        {
           AppletLoadingTimer.Stop();
			_preserveFocusUtility.RestoreFocus();
		}

        /// <summary>
        /// Example: color (255,0,0) yields "BACKGROUND-COLOR: rgb(255,0,0)". It is appended to an
        /// existing body style or replaces its first background-color up to the closing
        /// parenthesis.
        /// </summary>
        private void SetBackground()
        {
            // Get background color to be applied.
            //Must remove element from colorList, even if null, or indexes will be off

            Color? color = _ColorList[0];
            _ColorList.RemoveAt(0);
            if (!color.HasValue)
                return;

            if (_Browser == null
                || _Browser.Document == null
                || _Browser.Document.Body == null
                || _Browser.Document.Body.Style == null)
            {
                return;
            }

            // Create the string to set the background color style
            string newStyle = _BackgroundColor.Replace("*R*", color.Value.R.ToString());
            newStyle = newStyle.Replace("*G*", color.Value.G.ToString());
            newStyle = newStyle.Replace("*B*", color.Value.B.ToString());

            // Get existing style attributes if they exist
            string bodyStyle = _Browser.Document.Body.Style.ToLower();
            if (string.IsNullOrEmpty(bodyStyle))
            {
                _Browser.Document.Body.Style = newStyle;
                return;
            }

            // If there is no previously styled background color, add it
            int pos = bodyStyle.IndexOf("background-color");
            if (-1 == pos)
            {
                _Browser.Document.Body.Style += ";" + newStyle;
                return;
            }

            // There is a previously-set background color, replace the old with the new
            _Browser.Document.Body.Style = Regex.Replace(bodyStyle, @"background-color.*?\)", newStyle);
            _BgColor = null;

        }

        public void ShowTemporaryFile(string fileName)
        {

            _ContentList.Add(fileName);
            _ColorList.Add(_BgColor);
            _PreviousHtml = null;
            _PreviousBgColor = null;
            _BgColor = null;  // Note that this API is never used to apply a background color
            if (!_BusyDisplaying)
            {
                ShowHtml();
            }
        }

        /// <summary>
        /// Bypasses the queue. Marking the driver busy keeps queued content waiting until this page
        /// completes.
        /// </summary>
        public void ShowUrl(string url)
        {
            _PreviousHtml = null;
            _BusyDisplaying = true;
            _Browser.Navigate(url);

        }

        /// <summary>
        /// Exposes the host to page script through ObjectForScripting, and keeps it so that
        /// ShowHtml can subscribe to its applet-loaded event.
        /// </summary>
        public void SetScriptingHost(ScriptingHost host)
        {
            Type type = host.GetType();
            if (type != null)
            {
                _Browser.ObjectForScripting = host;
                host.SetBrowser(_Browser);
            }
            else
            {
                throw new InvalidOperationException("HtmlDriver.SetScriptingHost() Cannot create ComVisible ScriptingHost");
            }

            _scriptingHost = host;
        }

        private void _Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _BusyDisplaying = false;

            TriggerDocumentCompleteEvent();

            _Browser.Document.AttachEventHandler("onselectionchange", OnSelectionChangedEvent);
            _Browser.Document.AttachEventHandler("onmouseup", _Browser_MouseUp);
            _Browser.Document.AttachEventHandler("onmousedown", _Browser_MouseDown);

            // Removing before adding keeps the focus handlers from piling up over repeated loads.
            _Browser.GotFocus -= _Browser_GotFocus;
            _Browser.GotFocus += _Browser_GotFocus;
            _Browser.LostFocus -= _Browser_LostFocus;
            _Browser.LostFocus += _Browser_LostFocus;

            //If there are more documents queued up to display, show them
            if (_ContentList == null || _ContentList.Count == 0)
                return;

            // Queued content that was waiting for another page is displayed now.
            if (!_HeadDisplayed)
            {
                ShowHtml();
                return;
            }

            // A completed file page is a temporary file and is deleted. For an HTML string, a
            // completion whose DocumentText differs belongs to some other load and is ignored.
            if (File.Exists(_ContentList[0]))
            {
                File.Delete(_ContentList[0]);
            }
            else
            {
                if (_ContentList[0] != _Browser.DocumentText)
                {
                    return;
                }
            }

            _ContentList.RemoveAt(0);
            _HeadDisplayed = false;

            // Must run right after the content is removed so that the head of _ColorList matches
            // the content just shown.
            SetBackground();    // Set the background (if supplied) on new documents

            // Preserve zoom level for changing docs
            SetZoom(_Zoom);

            //if there are multiple Document Complete notifications due to navigating to multiple urls, 
            //only show the last one
            if (_ContentList.Count > 0)
            {

                // For each page load, only create the last one
                for (int i = 0; i < _ContentList.Count - 1; i++)
                {
                    _ContentList.RemoveAt(i);
                    if (i < _ColorList.Count)
                    {
                        _ColorList.RemoveAt(i);
                    }
                }

                ShowHtml();
            }

        }

        private void TriggerDocumentCompleteEvent()
        {
            DocumentComplete?.Invoke();
        }

        private void _Browser_GotFocus(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification();
        }


        private void _Browser_LostFocus(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification();
        }

        private void _Browser_MouseUp(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification();
        }

        private void _Browser_MouseDown(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification();
        }

        private void OnSelectionChangedEvent(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification();
        }
    }
}
