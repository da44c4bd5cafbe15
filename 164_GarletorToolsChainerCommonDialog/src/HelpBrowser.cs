using System.Windows.Forms;

namespace Garletor.Tools.Chainer.CommonDialogs
{
	/// <summary>
	/// A window that shows an HTML page as help.
	/// </summary>
	public class HelpBrowser : Form
	{
		private readonly WebBrowser browser;

		public HelpBrowser()
		{
			this.browser = new WebBrowser { Dock = DockStyle.Fill };
			this.Controls.Add(this.browser);
			this.Width = 640;
			this.Height = 480;
		}

		/// <summary>
		/// The HTML page shown.
		/// </summary>
		public string HtmlDocument
		{
			get { return this.browser.DocumentText; }
			set { this.browser.DocumentText = value; }
		}

		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}
	}
}
