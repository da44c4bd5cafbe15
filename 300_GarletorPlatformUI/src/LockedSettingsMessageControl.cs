using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Themes;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// The strip the settings panel shows above a page whose settings are locked: it says why the
	/// page cannot be changed.
	/// </summary>
	internal class LockedSettingsMessageControl : UserControl
	{
		private readonly Label _messageLabel;
		private readonly ToolTip _toolTip;

		public LockedSettingsMessageControl(IEventAggregator eventAggregator)
		{
			_messageLabel = new Label
			{
				Name = "_messageLabel",
				Dock = DockStyle.Fill,
				AutoSize = false,
				TextAlign = ContentAlignment.MiddleLeft,
				Padding = new Padding(6, 0, 6, 0),
				Text = StringResources.FileTypeSettings_LockedMessage
			};
			_toolTip = new ToolTip();
			_toolTip.SetToolTip(_messageLabel, StringResources.FileTypeSettings_LockedMessage_ToolTip);

			Height = 28;
			BackColor = DefaultColorTable.Highlight;
			Controls.Add(_messageLabel);

			eventAggregator.Publish(new WinFormControlThemeEvent(this));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_toolTip.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
