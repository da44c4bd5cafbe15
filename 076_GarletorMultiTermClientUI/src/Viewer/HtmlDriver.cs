/*
 * Shows entries in a WinForms WebBrowser by queueing HTML text or file paths in _ContentList, each
 * with a matching background color in _ColorList, and showing the head of the queue. When the
 * browser reports a completed document, the head is removed and its background and the current
 * zoom are applied to the body. Any later entries are then collapsed to the newest and shown.
 * _BusyDisplaying and _HeadDisplayed are shared between the display methods and the completion
 * handler. SetBrowser supplies the control that the other members use, and SetScriptingHost must
 * run before a file is shown, because file display subscribes to the scripting host.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Garletor.MultiTerm.Client.UI.Notifications;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer;

namespace Garletor.MultiTerm.Client.UI.Viewer
{
    /// <summary>
    /// Drives the web browser control that displays entries.
    /// </summary>
    internal class HtmlDriver
    {
        private WebBrowser _Browser;
        private string _TermbaseName;
        /// <summary>
        /// Template whose *R*, *G* and *B* markers SetBackground replaces with channel values, so
        /// pure red gives "BACKGROUND-COLOR: rgb(255,0,0)".
        /// </summary>
        private const string _BackgroundColor = "BACKGROUND-COLOR: rgb(*R*,*G*,*B*)";
        /// <summary>
        /// Flips on every PreviewKeyDown, so the first, third, fifth and later odd events are
        /// forwarded and the events between them are dropped.
        /// </summary>
        private bool _SkipDuplicateKeypress;
        /// <summary>
        /// Color set by SetBackground(Color) for the next content. SetHtml and ShowTemporaryFile
        /// queue it and reset it to null.
        /// </summary>
        private Color? _BgColor;
        private Color? _PreviousBgColor;
        /// <summary>
        /// Last content accepted by SetHtml, used with _PreviousBgColor to skip identical repeats.
        /// ShowTemporaryFile and ShowUrl clear it.
        /// </summary>
        private string _PreviousHtml;
        /// <summary>
        /// Written to all four page-setup margins in Print, but only when no top margin is stored
        /// yet.
        /// </summary>
        private const string DEFAULT_MARGIN = "0.750000";
        /// <summary>
        /// Set when content is handed to the browser and cleared on DocumentCompleted. While it is
        /// set, new content is only queued.
        /// </summary>
        private bool _BusyDisplaying;
        /// <summary>
        /// True while the page being loaded is the head of _ContentList. It lets DocumentCompleted
        /// tell a queued document apart from another page.
        /// </summary>
        private bool _HeadDisplayed;
        private ScriptingHost _scriptingHost;
        private Timer _appletLoadingTimer;
        /// <summary>
        /// Zoom percent that DocumentCompleted reapplies after each queued document.
        /// </summary>
        private int _Zoom = 100;
        /// <summary>
        /// Parallel queues: both get one entry per SetHtml or ShowTemporaryFile, so a color belongs
        /// to the content at the same index.
        /// </summary>
        private List<string> _ContentList = new List<string>();
        private List<Color?> _ColorList = new List<Color?>();
        private PreserveFocusUtility _preserveFocusUtility = new PreserveFocusUtility();
        /// <summary>
        /// Starts empty, so an empty status is never published as a change.
        /// </summary>
        private string _LastEditStatus = "";

        public event EditorRightClickHandler EditorRightClick;
        public event EditorKeypressHandler EditorKeyPress;
        public event Action DocumentComplete;

        public string TermbaseName
        {
            get { return _TermbaseName; }
            set { _TermbaseName = value; }
        }

        public int Zoom
        {
            get { return _Zoom; }
            set { SetZoom(value); }
        }

        public void SetBrowser(WebBrowser browser)
        {
            _Browser = browser;
            // Loading empty text gives the control a document. ShowHtml does nothing with text
            // content while Document is null.
            if (_Browser.Document == null)
            {
                _Browser.DocumentText = "";
            }
            _Browser.DocumentCompleted += _Browser_DocumentCompleted;
            // An empty menu replaces the browser's own menu, and its Popup event is used only to
            // raise EditorRightClick.
            _Browser.ContextMenu = new ContextMenu();
            _Browser.ContextMenu.Popup += ContextMenu_Popup;
            _Browser.PreviewKeyDown += _Browser_PreviewKeyDown;
        }

        private void _Browser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (_SkipDuplicateKeypress)
            {
                _SkipDuplicateKeypress = false;
                return;
            }
            _SkipDuplicateKeypress = true;
            if (EditorKeyPress != null)
            {
                // Key and modifiers are combined into one Keys value; for example, Ctrl+S gives
                // Keys.Control | Keys.S.
                EditorKeyPress(e.Modifiers | e.KeyCode);
            }
        }

        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            if (EditorRightClick != null)
            {
                EditorRightClick();
            }
        }

        public void ExecCommand(string command)
        {
            _Browser.Document.ExecCommand(command, false, null);
        }

        public object InvokeScript(string script)
        {
            return _Browser.Document.InvokeScript(script);
        }

        public object InvokeScript(string script, object[] args)
        {
            return _Browser.Document.InvokeScript(script, args);
        }

        private bool HasBodyStyle()
        {
            return _Browser != null && _Browser.Document != null && _Browser.Document.Body != null && _Browser.Document.Body.Style != null;
        }

        private void SetZoom(int percent)
        {
            // Values of 1 or less are ignored and leave _Zoom unchanged.
            if (percent <= 1)
            {
                return;
            }
            // Stored even when there is no body yet, so DocumentCompleted can apply it later.
            _Zoom = percent;
            if (!HasBodyStyle())
            {
                return;
            }
            // Width shrinks as zoom grows so the zoomed page keeps its size; for example, 200
            // gives "zoom: 200%;width: 49%" (10000/200-1), and 100 gives width 99%.
            StringBuilder style = new StringBuilder("zoom: " + percent + "%;width: " + (10000 / percent - 1) + "%;");
            // Keeps every existing declaration except zoom and width, lowercased, after the new
            // ones.
            foreach (string part in _Browser.Document.Body.Style.ToLower().Split(';'))
            {
                if (part.IndexOf("zoom") == -1 && part.IndexOf("width") == -1)
                {
                    style.Append(part);
                    style.Append(";");
                }
            }
            _Browser.Document.Body.Style = style.ToString();
        }

        public void SetHtml(string content)
        {
            // A repeat of the same content and color is skipped, but the pending color is still
            // cleared, so it does not carry over.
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
            // While a document is loading, the new entry waits and DocumentCompleted shows it.
            if (!_BusyDisplaying)
            {
                ShowHtml();
            }
        }

        private Timer AppletLoadingTimer
        {
            get
            {
                // The first access creates the timer with 10 seconds. Every later access,
                // including the Stop in TimerOnTick, sets 1 second, so only the first file load
                // waits 10 seconds.
                if (_appletLoadingTimer == null)
                {
                    _appletLoadingTimer = new Timer();
                    _appletLoadingTimer.Interval = 10000;
                    _appletLoadingTimer.Tick += TimerOnTick;
                }
                else
                {
                    _appletLoadingTimer.Interval = 1000;
                }
                return _appletLoadingTimer;
            }
        }

        private void ShowHtml()
        {
            lock (this)
            {
                // Always works on the head of the queue. The head stays queued until
                // DocumentCompleted removes it.
                string content = _ContentList[0];
                // An existing file path is navigated to. Focus is saved here and restored when the
                // scripting host reports the applet loaded and when the timer fires.
                if (File.Exists(content))
                {
                    _BusyDisplaying = true;
                    _HeadDisplayed = true;
                    _preserveFocusUtility.PreserveFocus(_Browser);
                    _scriptingHost.OnAppletLoaded += _scriptingHost_OnAppletLoaded;
                    _Browser.Navigate(content);
                    AppletLoadingTimer.Start();
                    return;
                }
                if (_Browser.Document != null)
                {
                    // Clears the current document before the new text is loaded.
                    _Browser.Document.Write(string.Empty);
                    if (!string.IsNullOrEmpty(content))
                    {
                        _BusyDisplaying = true;
                        _HeadDisplayed = true;
                        _Browser.DocumentText = content;
                    }
                    else
                    {
                        // Empty content is dropped together with its color, and the next entry is
                        // tried recursively.
                        _ContentList.RemoveAt(0);
                        _ColorList.RemoveAt(0);
                        if (_ContentList.Count > 0)
                        {
                            ShowHtml();
                        }
                    }
                }
            }
        }

        private void _scriptingHost_OnAppletLoaded()
        {
            _preserveFocusUtility.RestoreFocus();
            // Unsubscribes itself, so each file load restores focus through this handler at most
            // once.
            _scriptingHost.OnAppletLoaded -= _scriptingHost_OnAppletLoaded;
        }

        private void TimerOnTick(object sender, EventArgs e)
        {
            AppletLoadingTimer.Stop();
            _preserveFocusUtility.RestoreFocus();
        }

        public void SetBackground(Color color)
        {
            _BgColor = color;
        }

        private void SetBackground()
        {
            // Takes the color that belongs to the content DocumentCompleted has just removed. With
            // no color, the body style is left as it is.
            Color? color = _ColorList[0];
            _ColorList.RemoveAt(0);
            if (!color.HasValue)
            {
                return;
            }
            if (!HasBodyStyle())
            {
                return;
            }
            string background = _BackgroundColor.Replace("*R*", color.Value.R.ToString());
            background = background.Replace("*G*", color.Value.G.ToString());
            background = background.Replace("*B*", color.Value.B.ToString());
            string style = _Browser.Document.Body.Style.ToLower();
            // Three cases: an empty style gets only the color, a style without a background color
            // gets it appended, and an existing one is replaced.
            if (string.IsNullOrEmpty(style))
            {
                _Browser.Document.Body.Style = background;
                return;
            }
            if (style.IndexOf("background-color") == -1)
            {
                HtmlElement body = _Browser.Document.Body;
                body.Style = body.Style + ";" + background;
                return;
            }
            // The lazy match runs from "background-color" to the first ")", so in
            // "background-color: rgb(1,2,3);zoom: 100%" only the rgb value is replaced. It works
            // on the lowercased style.
            _Browser.Document.Body.Style = Regex.Replace(style, "background-color.*?\\)", background);
            _BgColor = null;
        }

        public void ShowTemporaryFile(string fileName)
        {
            _ContentList.Add(fileName);
            _ColorList.Add(_BgColor);
            // Clearing the previous values lets a following SetHtml with the same text display
            // again after the file. DocumentCompleted deletes the file once it has loaded.
            _PreviousHtml = null;
            _PreviousBgColor = null;
            _BgColor = null;
            if (!_BusyDisplaying)
            {
                ShowHtml();
            }
        }

        /// <summary>
        /// Bypasses the queue. Because _HeadDisplayed stays false, the completion of this page
        /// shows the queued head instead of removing it.
        /// </summary>
        public void ShowUrl(string url)
        {
            _PreviousHtml = null;
            _BusyDisplaying = true;
            _Browser.Navigate(url);
        }

        public void SetScriptingHost(ScriptingHost host)
        {
            // The ProgID is built from the host's runtime type name. The COM object gets the host
            // through CoreObject and the browser through InitEditController, and is then exposed
            // to page script as window.external.
            string progId = "GarletorMultiTermCOM180." + host.GetType().Name;
            Type comType = Type.GetTypeFromProgID(progId);
            if (comType != null)
            {
                object comHost = Activator.CreateInstance(comType);
                PropertyInfo coreObject = comType.GetProperty("CoreObject");
                MethodInfo setter = coreObject.GetSetMethod();
                setter.Invoke(comHost, new object[] { host });
                comType.InvokeMember("InitEditController", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, comHost, new object[] { _Browser });
                _Browser.ObjectForScripting = comHost;
            }
            else
            {
                // When the ProgID is not registered, _scriptingHost stays unset.
                throw new InvalidOperationException("HtmlDriver.SetScriptingHost() Cannot create ComVisible ScriptingHost");
            }
            _scriptingHost = host;
        }

        public void Print()
        {
            object oldHeader = null;
            object oldFooter = null;
            // Changes Internet Explorer's per-user page setup for the print dialog, then restores
            // the old header and footer afterwards, or deletes them when they did not exist.
            RegistryKey pageSetup = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\PageSetup", true);
            if (pageSetup != null)
            {
                oldHeader = pageSetup.GetValue("header");
                oldFooter = pageSetup.GetValue("footer");
                // The termbase name followed by the page-setup codes &p and &P, which expand to
                // page number and page count.
                pageSetup.SetValue("header", _TermbaseName + "&b&p/&P");
                pageSetup.SetValue("footer", "");
                // Margins are written only when none is stored, and they are not restored
                // afterwards.
                if (pageSetup.GetValue("margin_top") == null)
                {
                    pageSetup.SetValue("margin_bottom", DEFAULT_MARGIN);
                    pageSetup.SetValue("margin_top", DEFAULT_MARGIN);
                    pageSetup.SetValue("margin_right", DEFAULT_MARGIN);
                    pageSetup.SetValue("margin_left", DEFAULT_MARGIN);
                }
                pageSetup.Flush();
            }
            _Browser.ShowPrintDialog();
            if (pageSetup != null)
            {
                if (oldHeader == null)
                {
                    pageSetup.DeleteValue("header", false);
                }
                else
                {
                    pageSetup.SetValue("header", oldHeader.ToString());
                }
                if (oldFooter == null)
                {
                    pageSetup.DeleteValue("footer", false);
                }
                else
                {
                    pageSetup.SetValue("footer", oldFooter.ToString());
                }
                pageSetup.Close();
            }
        }

        private void _Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _BusyDisplaying = false;
            TriggerDocumentCompleteEvent();
            // Each new document has its own DOM events, so the handlers are attached again on
            // every completion.
            _Browser.Document.AttachEventHandler("onselectionchange", OnSelectionChangedEvent);
            _Browser.Document.AttachEventHandler("onmouseup", _Browser_MouseUp);
            _Browser.Document.AttachEventHandler("onmousedown", _Browser_MouseDown);
            // Removing before adding keeps exactly one subscription across repeated completions.
            _Browser.GotFocus -= _Browser_GotFocus;
            _Browser.GotFocus += _Browser_GotFocus;
            _Browser.LostFocus -= _Browser_LostFocus;
            _Browser.LostFocus += _Browser_LostFocus;
            if (_ContentList == null || _ContentList.Count == 0)
            {
                return;
            }
            // Queued content that was waiting for another page is displayed now.
            if (!_HeadDisplayed)
            {
                ShowHtml();
                return;
            }
            // A completed file is deleted after display. For text, a mismatch with DocumentText
            // means another document completed, so the queue is left alone.
            if (File.Exists(_ContentList[0]))
            {
                File.Delete(_ContentList[0]);
            }
            else if (_ContentList[0] != _Browser.DocumentText)
            {
                return;
            }
            // The head is done, so its color is consumed by SetBackground and the stored zoom is
            // reapplied to the new body.
            _ContentList.RemoveAt(0);
            _HeadDisplayed = false;
            SetBackground();
            SetZoom(_Zoom);
            if (_ContentList.Count > 0)
            {
                // Only the most recent pending content is shown.
                while (_ContentList.Count > 1)
                {
                    _ContentList.RemoveAt(0);
                    // SetBackground has already removed one color, so the lists stay the same
                    // length while older entries are skipped.
                    if (_ColorList.Count > 0)
                    {
                        _ColorList.RemoveAt(0);
                    }
                }
                ShowHtml();
            }
        }

        private void TriggerDocumentCompleteEvent()
        {
            if (DocumentComplete != null)
            {
                DocumentComplete();
            }
        }

        private void _Browser_GotFocus(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification(null);
        }

        private void _Browser_LostFocus(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification(null);
        }

        private void _Browser_MouseUp(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification(null);
        }

        private void _Browser_MouseDown(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification(null);
        }

        private void OnSelectionChangedEvent(object sender, EventArgs e)
        {
            PublishEditorEditStatusChangedNotification(null);
        }

        private void PublishEditorEditStatusChangedNotification(string status = null)
        {
            // With null, the page is asked. GetEditorStatus calls back here with the real status
            // and publishes it, so this outer call then finds it equal to _LastEditStatus and
            // returns.
            if (status == null)
            {
                status = GetEditorStatus();
            }
            // Only a change of status is published.
            if (status.Equals(_LastEditStatus))
            {
                return;
            }
            _LastEditStatus = status;
            Notification.Publish(new EditorEditStatusChangedNotification(status));
        }

        public string GetEditorStatus()
        {
            object result = InvokeScript("getEditorStatus");
            // A null script result is treated as an empty status.
            string status = result == null ? "" : result.ToString();
            PublishEditorEditStatusChangedNotification(status);
            return status;
        }
    }
}
