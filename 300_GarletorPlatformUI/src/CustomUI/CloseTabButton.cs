/*
 * Supplies the close button shown in a tab header: it draws a normal or a hover bitmap centred in
 * its bounds and provides its own tooltip text. On click, it reads the selected tab of the sending
 * tab control, takes the view part stored in that tab page's Tag, and reports it as removed to the
 * owning control. TabControlCreationFilter creates one instance, positions it at the header's
 * right edge and adds it again each time the header's children are rebuilt.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.UI;
using Infragistics.Win.UltraWinTree;

namespace Garletor.Platform.UI.CustomUI
{
    internal class CloseTabButton : ButtonUIElement, IToolTipItem
    {
        private readonly System.Drawing.Bitmap CloseTab_Hot_Image = ImageResources.closetab_hot;
        private readonly System.Drawing.Bitmap CloseTab_Image = ImageResources.closetab;
        private readonly IViewWithPartsContentControl _control;

        public CloseTabButton(IViewWithPartsContentControl control, UIElement parent) : base(parent)
        {
            _control = control;

            // Registers the element as its own tooltip source, so GetToolTipInfo below is
            // consulted when a tooltip is about to appear.
            ToolTipItem = this;

            ElementClick += CloseTabButton_ElementClick;
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            base.InitAppearance(ref appearance, ref requestedProps);

            appearance.ImageVAlign = VAlign.Middle;
            appearance.ImageHAlign = HAlign.Center;

            appearance.BorderAlpha = Alpha.Transparent;
        }

        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                return UIElementButtonStyle.ToolbarItemCarouselCommand;
            }
        }

        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            base.DrawImage(ref drawParams);

            var clipRectangle = drawParams.Element.RectInsideBorders;
            // Moves the image area up by one pixel before drawing the bitmap into it.
            clipRectangle.Offset(0, -1);

            // The hover bitmap is used while the pointer is over the element; otherwise the plain
            // one.
            drawParams.DrawImage(IsHotTracked ? CloseTab_Hot_Image : CloseTab_Image, clipRectangle, false, null);
        }

        private void CloseTabButton_ElementClick(object sender, UIElementEventArgs e)
        {
            // When the sender is not an UltraTabControl, the click does nothing.
            var tabControl = sender as UltraTabControl;
            if (tabControl != null)
            {
                var tab = tabControl.SelectedTab;

                // Nothing is removed when there is no selected tab, no page, or no Tag; a Tag of
                // any other type than IViewPart makes the cast below throw.
                if (tab?.TabPage?.Tag != null)
                {
                    var viewPart = (IViewPart)tab.TabPage.Tag;

                    _control.NotifyViewPartRemoved(viewPart);
                }
            }
        }

        #region IToolTipItem
		// called when a tooltip is about to be displayed for the item.
		public ToolTipInfo GetToolTipInfo(System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
        {
            // Only the text of the default tooltip info is replaced; its other settings pass
            // through unchanged.
            toolTipInfoDefault.ToolTipText = StringResources.CloseDocumentButton_ToolTip;
            return toolTipInfoDefault;
        }
        #endregion
    }
}
