/*
 * Hosts the embedded WebBrowser for the term viewer. It routes page navigation into
 * CrossReferenceHandler, relays that handler's and HtmlDriver's events, and forwards content,
 * script and zoom calls to HtmlDriver. It also filters keyboard messages application-wide, so
 * browser navigation keys cannot leave the rendered content. Termbase must be set before links can
 * be resolved. Navigating copies the viewer's active term and entry into the handler on each
 * click.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.DataContainers;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Interfaces;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.UI.Viewer
{
	public class HtmlControl : UserControl, IMessageFilter
	{
		public event EditorKeypressHandler EditorKeyPress;
		public event CrossReferenceClickedHandler CrossReferenceClicked;
		public event ZoomChangeHandler ZoomChange;
		/// <summary>
		/// Passes subscriptions straight to HtmlDriver, which raises the event after each page
		/// finishes loading.
		/// </summary>
		public event Action DocumentComplete
		{
			add => _Driver.DocumentComplete += value;
			remove => _Driver.DocumentComplete -= value;
		}

		/// <summary>
		/// Zoom step in percentage points for each Ctrl+mouse-wheel notch.
		/// </summary>
		private const int ScrollStep = 10;
		private const int WM_KEYDOWN = 0x0100;
		private readonly HtmlDriver _Driver = new HtmlDriver();
		private readonly CrossReferenceHandler _CrossReferenceHandler = new CrossReferenceHandler();
		/// <summary>
		/// Set by PreFilterMessage when Backspace is pressed, so the browser's back navigation
		/// triggered by it is cancelled; it is cleared again on every filtered message.
		/// </summary>
		private bool _IgnoreBack = false;
		private bool _ControlKey = false;
		public ScriptingHost Host { get; } = new ScriptingHost();
		private string _LastUrl;
		private readonly ITermViewer _TermViewer;
		private IContainer components = null;
		private WebBrowser webMain;

		public TermbaseInfo Termbase
		{
			set
			{
				_CrossReferenceHandler.Termbase = value;

				if (value != null && value.Termbase != null)
				{
					_Driver.TermbaseName = value.Termbase.Name;
				}
			}
		}

        /// <summary>
        /// InitializeComponent must run first because it creates webMain. SetBrowser must come
        /// before SetScriptingHost, which hands the browser to the host.
        /// </summary>
        public HtmlControl(ITermViewer termViewer)
		{
			_TermViewer = termViewer;
			InitializeComponent();
			webMain.Navigating += webMain_Navigating;
			webMain.StatusTextChanged += webMain_StatusTextChanged;
			webMain.NewWindow += webMain_NewWindow;
			_Driver.SetBrowser(webMain);
			_Driver.SetScriptingHost(Host);
			_Driver.EditorKeyPress += _Driver_EditorKeyPress;
			MouseWheel += HtmlControl_MouseWheel;
			_CrossReferenceHandler.CrossReferenceClicked += _CrossReferenceHandler_CrossReferenceClicked;

        }

		/// <summary>
		/// Pumps the UI message loop and polls every 50 ms until the browser stops loading. It must
		/// be called on the UI thread, and it blocks until loading ends.
		/// </summary>
		public void WaitForDocumentLoad()
		{
			while (true)
			{
				Application.DoEvents();
				if (!webMain.IsBusy)
				{
					break;
				}
				System.Threading.Thread.Sleep(50);
			}
		}

		private void _CrossReferenceHandler_CrossReferenceClicked(Garletor.TranslationResourcesApi.TB.Search.TermHit term)
		{
			CrossReferenceClicked?.Invoke(term);
		}

		private static void webMain_StatusTextChanged(object sender, EventArgs e)
		{
			var text = ((WebBrowser)sender).StatusText;
			if ("Done" == text)
				text = "";
			Notify.Message(text);
		}

		/// <summary>
		/// Only an absolute http or https href of the focused element is opened, in the system's
		/// default browser. The embedded pop-up window is cancelled in both the handled and the
		/// rejected case.
		/// </summary>
		private void webMain_NewWindow(object sender, CancelEventArgs e)
		{
			var browser = (WebBrowser)sender;
			var htmlDoc = browser.Document;
			var elem = htmlDoc?.ActiveElement;

			var href = elem?.GetAttribute("href");

			if (!Uri.TryCreate(href, UriKind.Absolute, out var url)
				|| (url.Scheme != Uri.UriSchemeHttp && url.Scheme != Uri.UriSchemeHttps))
			{
				e.Cancel = true;
				return;
			}

			try
			{
				Process.Start(url.AbsoluteUri);
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				// Only this error code is answered with a message; any other Win32 error is
				// rethrown.
				if (ex.ErrorCode == -2147467259)
				{
					MessageBox.Show("There is no web browser installed on this machine.");
				}
				else
					throw;
			}
			e.Cancel = true;
		}

		/// <summary>
		/// The handler gets the viewer's current term and entry before each navigation, because
		/// GoToLink resolves links relative to them.
		/// </summary>
		private void webMain_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			if (_IgnoreBack)
			{
				e.Cancel = true;
				return;
			}
			_CrossReferenceHandler.ActiveTerm = _TermViewer.ActiveTerm;
			_CrossReferenceHandler.ActiveEntry = _TermViewer.ActiveEntry;
			if (_CrossReferenceHandler.GoToLink(webMain, e.Url.OriginalString, ref _LastUrl))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Runs for every message in the application once OnLoad registers it. F5 and browser keys
		/// are swallowed. Ctrl+N and Ctrl+P are swallowed only when the previous key-down was the
		/// Control key itself.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			bool eat = false;
			// The virtual-key code is taken from the low 16 bits of WParam.
			Keys KeyCode = (Keys)((int)m.WParam & 0xffff);
			_IgnoreBack = false;

            if (WM_KEYDOWN == m.Msg)
            {
				switch (KeyCode)
				{
					case Keys.F5:
					case Keys.BrowserBack:
					case Keys.BrowserForward:
					case Keys.BrowserRefresh:
					case Keys.BrowserStop:
					case Keys.BrowserSearch:
					case Keys.BrowserFavorites:
					case Keys.BrowserHome:
						eat = true;
						break;
					case Keys.N:
					case Keys.P:
						eat = _ControlKey;
						break;
					case Keys.Back:
						_IgnoreBack = true;
					break;
				}

				_ControlKey = Keys.ControlKey == KeyCode;
			}

			return eat;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Application.AddMessageFilter(this);
		}

		private void HtmlControl_MouseWheel(object sender, MouseEventArgs e)
		{
			if (IsKeyDown(Keys.Control))
				TriggerZoomChange(CalculateZoom(e.Delta));
		}

		private bool IsKeyDown(Keys key)
		{
			return (Control.ModifierKeys & key).HasFlag(key);
		}

		/// <summary>
		/// Returns a signed step rather than a new zoom level. A zoom of 100 gives 10, and 105
		/// gives 5; a negative wheel delta flips the sign, so 100 with delta -120 yields -10.
		/// </summary>
		private int CalculateZoom(int delta)
		{
			int zoom = _Driver.Zoom % ScrollStep;
			if (zoom == 0) zoom = ScrollStep;

			if (delta < 0) zoom *= -1;

			return zoom;
		}

		private void TriggerZoomChange(int zoom)
		{
			ZoomChange?.Invoke(zoom);
		}

		private void _Driver_EditorKeyPress(Keys keys)
		{
			EditorKeyPress?.Invoke(keys);
		}

		public object InvokeScript(string script)
		{
			var retVal = _Driver.InvokeScript(script);
			return retVal;
		}

		public object InvokeScript(string script, object[] args)
		{
			var retVal = _Driver.InvokeScript(script, args);
			return retVal;
		}

		public void SetHtml(string html)
		{
			_Driver.SetHtml(html);
		}

		public void ShowTemporaryFile(string path)
		{
			_Driver.ShowTemporaryFile(path);
		}

		public void ShowUrl(string url)
		{
			_Driver.ShowUrl(url);
		}

		public int Zoom
		{
			get => _Driver.Zoom;
			set => _Driver.Zoom = value;
		}

		private void ViewContentControl_Resize(object sender, EventArgs e)
		{
			webMain.Width = Width;
			webMain.Height = Height;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HtmlControl));
			webMain = new WebBrowser();
			SuspendLayout();
			// 
			// webMain
			// 
			webMain.IsWebBrowserContextMenuEnabled = false;
			resources.ApplyResources(webMain, "webMain");
			webMain.MinimumSize = new Size(20, 20);
			webMain.Name = "webMain";
			// 
			// HtmlControl
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(webMain);
			Name = "HtmlControl";
			Resize += ViewContentControl_Resize;
			ResumeLayout(false);
		}

	}
}
