/*
 * Custom draw filter for termbase grid cells that draws a name plus a connection-status icon.
 * GetPhasesToFilter keeps it to cell elements before the theme is drawn. The status comes from a
 * name-keyed dictionary, and a missing name counts as Disabled. The default termbase is drawn in
 * bold with a suffix. The three status images are each loaded once, on first use.
 */
using System.Collections.Generic;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Garletor.TranslationStudio.ProjectManagement.Terminology
{
	internal partial class ProjectTermbasesGridDrawFilter : IUIElementDrawFilter
	{
		/// <summary>
		/// The caller's dictionary is stored as given, not copied, so the caller's later updates
		/// show on the next repaint.
		/// </summary>
		public IDictionary<string, ConnectState> ConnectedState { get; }

		public ProjectTermbasesGridDrawFilter(IDictionary<string, ConnectState> connectStateDictionary)
		{
			ConnectedState = connectStateDictionary;
		}

		private Image _imageResourcesTermbase_Connected;
		/// <summary>
		/// Lazy caches: each image is fetched from the resources on first use and reused after
		/// that.
		/// </summary>
		private Image ImageResourcesTermbase_Connected => _imageResourcesTermbase_Connected ?? (_imageResourcesTermbase_Connected = ImageResources.Termbase_Connected);

		private Image _imageResourcesTermbase_FailedToConnect;
		private Image ImageResourcesTermbase_FailedToConnect => _imageResourcesTermbase_FailedToConnect ?? (_imageResourcesTermbase_FailedToConnect = ImageResources.Termbase_FailedToConnect);

		private Image _imageResourcesTermbase_Disabled;
		private Image ImageResourcesTermbase_Disabled => _imageResourcesTermbase_Disabled ?? (_imageResourcesTermbase_Disabled = ImageResources.Termbase_Disabled);

		private ConnectState GetConnectState(string termbaseName)
		{
			if (!ConnectedState.ContainsKey(termbaseName))
			{
				return ConnectState.Disabled;
			}

			return ConnectedState[termbaseName];
		}

		private void DrawBackColor(UIElementDrawParams drawParams)
		{
			drawParams.DrawBackColor(drawParams.Element.Rect);
		}

		private void DrawDefaultTermbase(UIElementDrawParams drawParams, string defaultTermbaseName, ConnectState connectState)
		{
			var text = defaultTermbaseName + " " + StringResources.ProjectTermbasesGridControl_Default;
			// The bold font is made from the cell font for this one draw and disposed right after.
			using (var boldFont = new Font(drawParams.Font, FontStyle.Bold))
			{
				DrawTermbase(drawParams, boldFont, text, connectState);
			}
		}

		private void DrawNormalTermbase(UIElementDrawParams drawParams, string normalTermbaseName, ConnectState connectState)
		{
			DrawTermbase(drawParams, drawParams.Font, normalTermbaseName, connectState);
		}

		private void DrawTermbase(UIElementDrawParams drawParams, Font font, string text, ConnectState connectState)
		{
			var textBrush = drawParams.TextBrush;
			var drawingRect = drawParams.Element.Rect;
			drawParams.Graphics.DrawString(text, font, textBrush, drawingRect);

			// Connected gets the connected icon and Disconnected the failed icon; any other state
			// gets the disabled icon.
			var imgStatus = connectState == ConnectState.Connected
				? ImageResourcesTermbase_Connected
				: (connectState == ConnectState.Disconnected ? ImageResourcesTermbase_FailedToConnect : ImageResourcesTermbase_Disabled);
			// The icon is right-aligned over the text with 2 pixels of padding. For example, with
			// the cell's right edge at 200 and a 16-pixel icon, it is drawn at x = 182.
			drawParams.Graphics.DrawImage(imgStatus,
				drawingRect.Right - imgStatus.Width - 2, //Padding
				drawingRect.Top,
				imgStatus.Width, imgStatus.Height);
		}

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Element is CellUIElement)
			{
				// filter only cell UIelement
				return DrawPhase.BeforeDrawTheme;
			}

			return DrawPhase.None;
		}
	}
}
