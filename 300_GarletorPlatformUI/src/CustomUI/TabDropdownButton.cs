/*
 * Supplies the dropdown button of a tab header, which on click lists the view's navigable view
 * parts in a context menu, each entry activating its part. The menu is created on the first click
 * under a name keyed by the view's Id, then reused. Every click unregisters the dynamic actions of
 * the previous entries, clears the menu, refills it from the current view parts and shows it just
 * below the button. The normal and hover bitmaps are drawn like the close button's and disposed
 * with the element.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Platform.UI;

namespace Garletor.Platform.UI.CustomUI
{
    internal class TabDropdownButton : ButtonUIElement
    {
        private readonly System.Drawing.Bitmap TabDropdown_Hot_Image = ImageResources.tabdropdown_hot;
        private readonly System.Drawing.Bitmap TabDropdown_Image = ImageResources.tabdropdown;
        private readonly ITabbedViewControl _control;
        private readonly IDockingView _view;
        private readonly IActionService _actionService;
        /// <summary>
        /// Created lazily on the first click and kept for later clicks.
        /// </summary>
        private IContextMenu _contextMenu;

        public TabDropdownButton(ITabbedViewControl control, IDockingView view, UIElement parent, IActionService actionService) : base(parent)
        {
            _control = control;
            _view = view;
            _actionService = actionService;

            ElementClick += TabDropdownButton_ElementClick;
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

            var r = drawParams.Element.RectInsideBorders;
            r.Offset(0, -1);

            drawParams.DrawImage(IsHotTracked ? TabDropdown_Hot_Image : TabDropdown_Image, r, false, null);
        }

        private void TabDropdownButton_ElementClick(object sender, UIElementEventArgs e)
        {
            if (_contextMenu == null)
            {
                // Including the view's Id in the name gives each docking view its own menu.
                _contextMenu = _view.CommandBars.CreateContextMenu("DockingViewTabDropdownButtonContextMenu_" + _view.Id);
            }

            // Dynamic actions from the previous click are unregistered before the menu is cleared,
            // so the action service does not keep registrations for entries that no longer exist.
            foreach (var item in _contextMenu.Items)
            {
                var commandBarAction = item as ICommandBarAction;
                var dynamicAction = commandBarAction?.Action as IDynamicAction;
                if (dynamicAction != null)
                {
                    _actionService.UnregisterDynamicAction(commandBarAction.Id);
                }
            }

            _contextMenu.Clear();

            // Only view parts whose metadata carries the Navigable flag are listed; others never
            // appear in the menu.
            var items = _view.ViewParts.Where(v => v.Metadata.Flags.HasFlag(ViewPartMetadataFlags.Navigable));
            foreach (var i in items)
            {
                _contextMenu.Add(new ActivateViewPartAction(_control, i));
            }

            // The button's bottom-left corner, taken in the tabbed control's coordinates, is
            // converted to screen coordinates so the menu opens directly below the button.
            _contextMenu.Show(_control.GetTabbedControl().PointToScreen(new System.Drawing.Point(Rect.X, Rect.Bottom)));
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            // The two bitmaps held by this element are disposed together with it.
            TabDropdown_Image.Dispose();
            TabDropdown_Hot_Image.Dispose();
        }
    }
}
