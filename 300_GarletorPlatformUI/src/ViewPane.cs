using System;
using System.Windows.Forms;
using Infragistics.Win;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Shows the content of one view in the main window, in the background colour of the
	/// application's colour scheme.
	/// </summary>
	internal class ViewPane : UserControl
	{
		private readonly IApplicationLookAndFeel _applicationLookAndFeel;

		public ViewPane(IApplicationLookAndFeel applicationLookAndFeel)
		{
			_applicationLookAndFeel = applicationLookAndFeel;
			_applicationLookAndFeel.ColorSchemeChanged += ApplicationLookAndFeel_ColorSchemeChanged;
			UpdateLookAndFeel();
		}

		/// <summary>
		/// The view shown; its content control fills the pane.
		/// </summary>
		public IView View { get; private set; }

		public void SetView(IView view)
		{
			View = view;
			Controls.Clear();

			var content = view.GetContentControl()?.GetWinformsControl();
			if (content != null)
			{
				content.Dock = DockStyle.Fill;
				Controls.Add(content);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_applicationLookAndFeel.ColorSchemeChanged -= ApplicationLookAndFeel_ColorSchemeChanged;
			}

			base.Dispose(disposing);
		}

		private void ApplicationLookAndFeel_ColorSchemeChanged(object sender, EventArgs e)
		{
			UpdateLookAndFeel();
		}

		private void UpdateLookAndFeel()
		{
			BackColor = Office2013ColorTable.Colors.DockAreaGradientLight;
		}
	}
}
