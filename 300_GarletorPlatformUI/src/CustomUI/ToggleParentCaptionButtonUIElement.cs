/*
 * Caption button for a floating Infragistics dock pane that toggles whether the pane's form is
 * owned by the main form. Ownership is the button's state: a form without an owner counts as
 * unpinned. The image, themed drawing and tooltip text are all chosen from that flag. The pin and
 * unpin images load on first use and are cached in static fields shared by all instances.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Garletor.Desktop.Platform.Implementation;
using IToolTipItem = Infragistics.Win.IToolTipItem;

namespace Garletor.Platform.UI.CustomUI
{
    /// <summary>Caption button that either attaches a floating pane window to the main window or detaches it as a separate window in the taskbar.</summary>
	[ExcludeFromCodeCoverage]
	internal class ToggleParentCaptionButtonUIElement : PaneCaptionButtonUIElement, IToolTipItem
	{
		private readonly PaneCaptionUIElement _paneCaptionElement;
		/// <summary>
		/// _control leads to the main form, while _windowUIElement leads to the floating form the
		/// button acts on.
		/// </summary>
		private readonly Control _control;
		private readonly DockableWindowUIElement _windowUIElement;

		public ToggleParentCaptionButtonUIElement(Control control, PaneCaptionUIElement paneCaptionElement, DockableWindowUIElement windowUIElement)
			: base(paneCaptionElement)
		{
			_control = control;
			_paneCaptionElement = paneCaptionElement;
			_windowUIElement = windowUIElement;
		}

		public override bool Enabled
		{
			get { return true; }
		}

		#region Mouse Events

		protected override void OnClick()
		{
			// Only a click with the inherited leftButtonDown flag set toggles ownership; other
			// clicks go to the base handling.
			if (leftButtonDown && Enabled)
			{
				if (IsUnpinned)
				{
					CurrentForm.Owner = MainForm;
					CurrentForm.ShowInTaskbar = false;
				}
				else
				{
					// A detached form gets its own taskbar entry, so it also gets the application
					// icon and a title. The title is the pane's text when the caption sits in a
					// PaneUIElement, otherwise the main form's text.
					CurrentForm.Owner = null;
					CurrentForm.Icon = StudioIconSelector.GetApplicationIcon();
					CurrentForm.ShowInTaskbar = true;
					CurrentForm.Text = _paneCaptionElement.Parent is PaneUIElement paneUIElement
						? paneUIElement.Pane.Text : MainForm.Text;
				}
			}
			else
				base.OnClick();
		}

		#endregion

		#region CaptionButtonUIElement Overrides

		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// The first argument is the pinned state, the inverse of IsUnpinned.
			return XPThemes.Explorer.DrawPinButton(!IsUnpinned,
													ButtonState,
													ref drawParams,
													Rect,
													drawParams.InvalidRect,
													true);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			base.InitAppearance(ref appearance, ref requestedProps);

			appearance.Image = IsUnpinned
								? PinImage
								: UnpinImage;
		}

		/// <summary>
		/// The empty body stops the base hover handling from running.
		/// </summary>
		protected override void OnMouseHover()
		{
		}

		public override IToolTipItem ToolTipItem
		{
			get
			{
				// Returning itself sends tooltip requests to GetToolTipInfo below; any assigned
				// value is ignored.
				return this;
			}

			set
			{
			}
		}

		#endregion

		#region Private Functions

		private string ToolTipText
		{
			get { return IsUnpinned ? "Pin" : "Unpin"; }
		}

		private Form CurrentForm => this._windowUIElement.Control.FindForm();
		private Form MainForm => this._control.FindForm();

		/// <summary>
		/// Read from the form each time, so an ownership change made elsewhere shows on the next
		/// draw or click.
		/// </summary>
		private bool IsUnpinned => CurrentForm.Owner == null;

		private static Image _pinImage;
		private static Image _unpinImage;

		private Image PinImage
			=> _pinImage ?? (_pinImage = LoadImageFromEmbeddedResource(@"Resources.PinButton.ico"));

		private Image UnpinImage
			=> _unpinImage ?? (_unpinImage = LoadImageFromEmbeddedResource(@"Resources.UnpinButton.ico"));

		/// <summary>
		/// Resource names are relative to the assembly's root namespace, so
		/// "Resources.PinButton.ico" becomes "Garletor.Platform.UI.Resources.PinButton.ico".
		/// </summary>
		private static Image LoadImageFromEmbeddedResource(string resourceName)
		{
			using (Stream iconBitmapIcoIconStream = typeof (ToggleParentCaptionButtonUIElement).
				Module.Assembly.GetManifestResourceStream($@"Garletor.Platform.UI.{resourceName}"))
			{
				// The Icon is disposed after conversion, and the using block closes the resource
				// stream.
				Icon icon = new Icon(iconBitmapIcoIconStream);
				Image image = IconUtil.IconToBitmap(icon);
				icon.Dispose();
				return image;
			}
		}

		#endregion
		#region IToolTipItem Members

		ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
		{
			// The text is computed at request time, so it reads "Pin" while the form is unowned
			// and "Unpin" while it is attached.
			var toolTipInfo = new ToolTipInfo(mousePosition)
				 {
					ToolTipText = ToolTipText
				 };
			return toolTipInfo;
		}

		#endregion
	}
}
