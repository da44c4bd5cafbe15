/*
 * Dialog that shows help text beside an image inside an embedded browser, with a link label that
 * closes it. Title maps onto the form caption. HelpText and BitmapUri are read only when the form
 * loads, so they must be set before it is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class HelpWindow : System.Windows.Forms.Form
	{
		#region Designer generated fields

		private string _text;
		private string _bitmapUri;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.WebBrowser _webBrowser;
		private System.Windows.Forms.LinkLabel _closeLinkLabel;

		#endregion
		
		public HelpWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		[Localizable(true)]
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		[Localizable(true)]
		public string HelpText
		{
			get { return _text; }
			set { _text = value; }
		}

		public string BitmapUri
		{
			get { return _bitmapUri; }
			set { _bitmapUri = value; }
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);
			// The HTML is built once, here; changing HelpText or BitmapUri after load does not
			// refresh the page.
			_webBrowser.DocumentText = CreateHtml();
			// The browser takes keyboard focus and has its shortcuts disabled, so Alt+F4 is caught
			// here to close the form.
			_webBrowser.PreviewKeyDown += new PreviewKeyDownEventHandler(_webBrowser_PreviewKeyDown);
		}

		private void _webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.Alt && e.KeyCode == Keys.F4)
				Close();
		}
		
		private string CreateHtml()
		{
			// {0} becomes the image source and {1} the body, inserted as-is, so HelpText may carry
			// HTML markup.
			return string.Format(
			"<html><body style='backgroundColor:rgb(255, 255, 192);font:10pt Verdana'><img src='{0}' style='margin-left:0px;margin-top:0px;margin-right:4px;margin-bottom:4px' align='left'></img>{1}</body></html>",
			_bitmapUri,
			_text);
		}

		private void _closeLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpWindow));
			this._webBrowser = new System.Windows.Forms.WebBrowser();
			this._closeLinkLabel = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// _webBrowser
			// 
			this._webBrowser.AllowWebBrowserDrop = false;
			resources.ApplyResources(this._webBrowser, "_webBrowser");
			this._webBrowser.IsWebBrowserContextMenuEnabled = false;
			this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this._webBrowser.Name = "_webBrowser";
			this._webBrowser.ScrollBarsEnabled = false;
			this._webBrowser.WebBrowserShortcutsEnabled = false;
			// 
			// _closeLinkLabel
			// 
			resources.ApplyResources(this._closeLinkLabel, "_closeLinkLabel");
			this._closeLinkLabel.Name = "_closeLinkLabel";
			this._closeLinkLabel.TabStop = true;
			this._closeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._closeLinkLabel_LinkClicked);
			// 
			// HelpWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = (System.Windows.Forms.IButtonControl)this._closeLinkLabel;
			this.Controls.Add(this._closeLinkLabel);
			this.Controls.Add(this._webBrowser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpWindow";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
