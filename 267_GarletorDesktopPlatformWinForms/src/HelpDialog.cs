/*
 * Hosts help pages in a top-level window that is hidden rather than closed, so one instance is
 * shown, navigated and hidden again and again. Callers use Navigate or ShowHelp, which switch to
 * the UI thread when needed. Browser events keep the Back, Forward and Stop buttons in step with
 * history and loading. Toolbar clicks either drive the browser or raise HomeClicked and
 * OnlineStateChanged for subscribers. The Online flag itself only changes the popup menu caption.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.InternalUI;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.WinForms
{
	public partial class HelpDialog : Form, IHelpDialog
	{
		private Dictionary<string, string> _map = new Dictionary<string, string>();
		/// <summary>
		/// Backs Online and is read by UpdatePopupCaption to choose between the online and local
		/// caption strings.
		/// </summary>
		private bool _online;

		public event EventHandler OnlineStateChanged;
		public event EventHandler HomeClicked;
		public event EventHandler<NavigationErrorEventArgs> NavigationError;

		private delegate void ShowHelpDelegate(bool show);
		private delegate void UpdatePopupCaptionCallback();

		public HelpDialog()
		{
			InitializeComponent();

			TopLevel = true;

			webBrowser.AllowNavigation = true;
			
			webBrowser.PreviewKeyDown += webBrowser1_PreviewKeyDown;
			webBrowser.Navigated += webBrowser1_Navigated;
			webBrowser.DocumentCompleted += webBrowser1_DocumentCompleted;
			webBrowser.NavigateError += webBrowser_NavigateError;

			// Runs the setter so the popup caption starts out as the local text; no event is
			// raised here.
			Online = false;

			Closing += HelpDialog_Closing;

			if (StudioPlatform.IsRunning)
			{
				Icon = StudioPlatform.Studio.ApplicationIcon;
			}

			//We do this to make sure the dialog window is attached to the main window's window proc
			//If we are not doing this the help window goes behind the main window, when it pops modally
			CreateHandle();
		}
		
		public void ShowHelp(bool show)
		{
			if (InvokeRequired)
			{
				// Re-enters ShowHelp on the thread that owns the handle and blocks the caller
				// until it returns.
				Invoke(new ShowHelpDelegate(ShowHelp), new object[] { show });
			}
			else
			{
				//To make sure that the help dialog pops up on foreground, show, activate and bring to front are required
				if (show)
				{
					Show();
					Activate();
					BringToFront();
				}
				else
				{
					Hide();
				}
			}
		}

		public void Navigate(string uri)
		{
			ultraToolbarsManager1.Tools["StopButton"].SharedProps.Enabled = true;
			// Loads a tiny page whose zero-delay meta refresh sends the browser on to uri, so the
			// real navigation happens from inside the document. Stop stays enabled until
			// DocumentCompleted turns it off.
			webBrowser.DocumentText = "<html><head><meta http-equiv=\"refresh\" content=\"0;url=" + uri + "\" /></head></html>\n";
			ShowHelp(true);
		}

		public bool Online
		{
			get { return _online; }
			// Setting Online refreshes the caption only; OnlineStateChanged is raised by the
			// toolbar handler, not here.
			set { _online = value; UpdatePopupCaption(); }
		}

		private void UpdatePopupCaption()
		{
			var tool = ultraToolbarsManager1.Tools["PopupMenuTool"];

			if (InvokeRequired)
			{
				Invoke(new UpdatePopupCaptionCallback(UpdatePopupCaption));
			}
			else
			{
				tool.SharedProps.Caption = _online ? StringResources.HelpDialog_Online : StringResources.HelpDialog_Local;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				ShowHelp(false);
			}

			base.OnKeyDown(e);
		}

		private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Forwards keys pressed inside the browser to the form's handler, so Escape hides the
			// window even when the browser has focus.
			OnKeyDown(new KeyEventArgs(e.KeyData));
		}

		private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			// Runs after each navigation, so the buttons reflect the browser's current history.
			ultraToolbarsManager1.Tools["BackButton"].SharedProps.Enabled = webBrowser.CanGoBack;
			ultraToolbarsManager1.Tools["ForwardButton"].SharedProps.Enabled = webBrowser.CanGoForward;
		}

		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			ultraToolbarsManager1.Tools["StopButton"].SharedProps.Enabled = false;
		}

		private void webBrowser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
		{
		    NavigationError?.Invoke(this, new NavigationErrorEventArgs(e.StatusCode));
		}

		private void HelpDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true; //don't close the dialog, let it behave like a dialog
			// Hiding instead of closing keeps the form and its handle alive, so later ShowHelp
			// calls reuse the same window.
			ShowHelp(false);
		}

		private void OnOnlineStateChanged()
		{
		    OnlineStateChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnHomeClicked()
		{
		    HomeClicked?.Invoke(this, EventArgs.Empty);
		}

		private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "BackButton":
				{
					if (webBrowser.CanGoBack)
					{
						webBrowser.GoBack();
					}
					webBrowser.Focus();
					break;
				}
				case "ForwardButton":
				{
					if (webBrowser.CanGoForward)
					{
						webBrowser.GoForward();
					}
					webBrowser.Focus();
					break;
				}
				case "StopButton":
				{
					if (webBrowser.IsBusy)
					{
						webBrowser.Stop();
					}
					webBrowser.Focus();
					break;
				}
				case "HomeButton":
				{
					OnHomeClicked();
					webBrowser.Focus();
					break;
				}
				case "OnlineButton":
				{
					// Online is set before the event fires, so subscribers that read Online see
					// the new value.
					Online = true;
					OnOnlineStateChanged();
					break;
				}
				case "OfflineButton":
				{
					Online = false;
					OnOnlineStateChanged();
					break;
				}
			}
		}
	}
}
