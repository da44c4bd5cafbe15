/*
 * Adds two extra buttons to the right end of a tab control's header after the header builds its
 * own children. It shrinks the tab row and moves the scroll button left by the room the buttons
 * need. It then places a close button flush right and a dropdown button just left of it. Both
 * buttons are created on the first suitable pass, kept in fields, repositioned and added to the
 * header again on each later pass.
 */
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
    internal class TabControlCreationFilter : IUIElementCreationFilter
    {
        private readonly ITabbedViewControl _control;
        private readonly IDockingView _view;
        private readonly IActionService _actionService;
        private TabDropdownButton _dropdownButton;

        private const int ButtonPadding = 3;
        private const int ButtonSize = 14;
        /// <summary>
        /// Space reserved on the right is ExtraButtonCount * (ButtonSize + ButtonPadding) = 2 * 17
        /// = 34 px.
        /// </summary>
        private const int ExtraButtonCount = 2;

        public TabControlCreationFilter(ITabbedViewControl control, IDockingView view, IActionService actionService)
        {
            _control = control;
            _view = view;
            _actionService = actionService;
        }

        /// <summary>
        /// Null until a header wide enough for a button has been built once.
        /// </summary>
        public CloseTabButton CloseButton { get; private set; }

        public void AfterCreateChildElements(UIElement parent)
        {
            var header = parent as TabHeaderAreaUIElement;
            if (header != null)
            {
                var tabRow = (TabRowUIElement)header.GetDescendant(typeof(TabRowUIElement));
                if (tabRow != null)
                {
                    // The tab row keeps its position and height but loses the 34 px reserved for
                    // the buttons; for example, a width of 400 becomes 366.
                    tabRow.Rect = new System.Drawing.Rectangle(tabRow.Rect.X, tabRow.Rect.Y, tabRow.Rect.Width - ExtraButtonCount * (ButtonSize + ButtonPadding), tabRow.Rect.Height);
                }

                var top = header.RectInsideBorders.Y;
                // For a header whose inner right edge is at 500, the close button starts at 486
                // and the dropdown button at 486 - 14 - 3 = 469.
                var left = header.RectInsideBorders.Right - ButtonSize;

                var scrollButton = (TabScrollButtonUIElement)header.GetDescendant(typeof(TabScrollButtonUIElement));
                scrollButton?.Offset(-(ExtraButtonCount * (ButtonSize + ButtonPadding)), 0);

                // When the header is narrower than one button, left is negative and no buttons are
                // added, although the tab row has still been shrunk.
                if (left >= 0)
                {
                    // Created once and reused, so each rebuild only repositions it and adds it to
                    // the fresh child list.
                    if (CloseButton == null)
                    {
                        CloseButton = new CloseTabButton(_control, header);
                    }

                    CloseButton.Rect = new System.Drawing.Rectangle(left, top, ButtonSize, ButtonSize);
                    header.ChildElements.Add(CloseButton);

                    left = CloseButton.Rect.Left - ButtonSize - ButtonPadding;

                    if (_dropdownButton == null)
                    {
                        _dropdownButton = new TabDropdownButton(_control, _view, header, _actionService);
                    }

                    _dropdownButton.Rect = new System.Drawing.Rectangle(left, top, ButtonSize, ButtonSize);
                    header.ChildElements.Add(_dropdownButton);
                }
            }
        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            return false;
        }
    }
}
