/*
 * Hosts the control preview manager's current preview control, filling a panel. The panel is built
 * on the first GetControl call, which also subscribes to PreviewControlChanged. Dispose
 * unsubscribes and frees the panel.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Previews.InternalPreview
{
	/// <summary>
	/// The editor's preview window: its panel hosts the preview control the control preview manager last showed.
	/// </summary>
	internal class InternalPreviewViewPart : AbstractViewPart
	{
		private readonly IControlPreviewManager _previewManager;
		private InternalPreviewPanel _panel;

		public InternalPreviewViewPart(IControlPreviewManager previewManager)
		{
			_previewManager = previewManager;
		}

		public override IInternalUIControl GetControl()
		{
			if (_panel == null)
			{
				_panel = new InternalPreviewPanel();
				_previewManager.PreviewControlChanged += PreviewManager_PreviewControlChanged;
				ShowPreviewControl();
			}
			return _panel;
		}

		private void PreviewManager_PreviewControlChanged(object sender, EventArgs e)
		{
			ShowPreviewControl();
		}

		private void ShowPreviewControl()
		{
			var control = _previewManager.PreviewControl;
			// Nothing is done before the panel exists, or when the control is already its child. A
			// null control only empties the panel.
			if (_panel == null || (control != null && _panel.Controls.Contains(control)))
			{
				return;
			}
			_panel.Controls.Clear();
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				_panel.Controls.Add(control);
			}
		}

		public override void Dispose()
		{
			if (_panel != null)
			{
				_previewManager.PreviewControlChanged -= PreviewManager_PreviewControlChanged;
				// The preview control is removed first so that disposing the panel, which disposes
				// its child controls, leaves it intact.
				_panel.Controls.Clear();
				_panel.Dispose();
				_panel = null;
			}
			base.Dispose();
		}
	}
}
