/*
 * Shows a server browser's list control in a modal form with OK and Cancel. The server, refresh,
 * error state and selection all pass straight through to that control. The browser support object
 * supplies both the control and the window title, and double-clicking a listed object closes the
 * dialog with OK. Nothing is listed until a server is set and RefreshData is called, because the
 * control loads its items only in RefreshData.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
	/// <summary>
	/// The dialog a server browser opens: the browser's control over its server, with OK and Cancel; double-clicking an
	/// object picks it.
	/// </summary>
	public class BrowserDialog : Form, IServerBrowserDialog
	{
		private readonly IBrowserControl _browserControl;

		public BrowserDialog(IBrowserDialogSupport browser)
		{
			_browserControl = browser.CreateBrowserControl();
			// Setting DialogResult closes the modal form. BrowserControl raises this event only
			// when an object is selected, so an OK given by double-click always carries a
			// selection.
			_browserControl.ItemDoubleClick += BrowserControl_ItemDoubleClick;

			var buttonPanel = new ButtonPanel
			{
				Name = "_buttonPanel",
				Dock = DockStyle.Bottom,
				Buttons = Buttons.Ok | Buttons.Cancel,
				AcceptButton = Buttons.Ok,
				CancelButton = Buttons.Cancel
			};
			var control = _browserControl.GetControl();
			control.Dock = DockStyle.Fill;

			SuspendLayout();
			Name = "BrowserDialog";
			Text = browser.GetBrowserDescription();
			ClientSize = new Size(420, 400);
			MinimumSize = new Size(300, 250);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			Controls.Add(control);
			Controls.Add(buttonPanel);
			// Making the panel's buttons the form's accept and cancel buttons lets Enter and
			// Escape press OK and Cancel.
			AcceptButton = buttonPanel.GetButton(Buttons.Ok);
			CancelButton = buttonPanel.GetButton(Buttons.Cancel);
			ResumeLayout(false);
		}

		public TranslationProviderServer TranslationProviderServer
		{
			get { return _browserControl.TranslationProviderServer; }
			set { _browserControl.TranslationProviderServer = value; }
		}

		public void RefreshData()
		{
			_browserControl.RefreshData();
		}

		public bool HasErrors => _browserControl.HasErrors;

		public string SelectedServerObjectName => _browserControl.SelectedObjectName;

		public object SelectedServerObject
		{
			get { return _browserControl.SelectedObject; }
			set { _browserControl.SelectedObject = value; }
		}

		private void BrowserControl_ItemDoubleClick(BrowserControl control)
		{
			DialogResult = DialogResult.OK;
		}
	}
}
