/*
 * Keeps an Infragistics status bar's panels in step with this command bar's items and adjusts the
 * bar's height when the window is maximized. UpdateCommandBar uses the same two-pass reconcile as
 * the ribbon tab: it drops panels whose tagged item is missing or hidden, then walks the items in
 * order, keeping matching panels, creating missing ones at the live insert position, tagging them,
 * and removing any leftovers. The constructor records the bar's starting height and subscribes to
 * window size changes, and a padding value is parsed from a string resource the first time it is
 * needed.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.InternalUI;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Implementation of IStatusBar using Infragistics controls
    /// </summary>
    internal class IgStatusBar : AbstractCommandBar, IStatusBar
    {
        private readonly UltraStatusBar _ultraStatusBar;
        private readonly IgStatusBarItemCollection _items;
        /// <summary>
        /// This is the baseline height used whenever the window is not maximized.
        /// </summary>
        private readonly int _defaultStatusBarHeight;
        /// <summary>
        /// Stays null until the first read of StatusBarHeightPaddingValue, which caches the parsed
        /// value here.
        /// </summary>
        private int? _statusBarHeightPaddingValue;

        /// <summary>
        /// Creates the status bar implementation
        /// </summary>
        /// <param name="window">Window containing the status bar</param>
        /// <param name="ultraStatusBar">Underlying Infragistics status bar</param>
        public IgStatusBar(IStudioWindow window, UltraStatusBar ultraStatusBar)
            : base(window, "statusbar")
        {
            _ultraStatusBar = ultraStatusBar;
            _items = new IgStatusBarItemCollection(_ultraStatusBar);

            // gets the original height of the underlying status bar
            _defaultStatusBarHeight = _ultraStatusBar.Size.Height;

            window.SizeChanged += WindowOnSizeChanged;
        }

        public override void UpdateCommandBar(bool force)
        {
            if (UpdateRequired || force)
            {
                var panels = new UltraStatusPanel[_ultraStatusBar.Panels.Count];
                _ultraStatusBar.Panels.CopyTo(panels, 0);

                int i;
                var panelIndex = 0;
                for (i = 0; i < panels.Length; i++, panelIndex++)
                {
                    var panel = panels[i];
                    var tag = panel.Tag;
                    if (tag != null)
                    {
                        var item = tag as ICommandBarItem;
                        // Unlike the ribbon tab, a panel is kept only if its item is visible, not
                        // just present in the list.
                        if (item != null && item.Visible)
                        {
                            continue;
                        }
                    }
                    if (_ultraStatusBar.Panels[panelIndex].Control != null)
                    {
                        _ultraStatusBar.Panels[panelIndex].Control.Visible = false;
                    }
                    _ultraStatusBar.Panels.RemoveAt(panelIndex);
                    // Stepping back keeps panelIndex on the live position after a removal while i
                    // walks the snapshot.
                    panelIndex--;
                }

                var snapshotIndex = 0;
                var insertIndex = 0;
                panels = new UltraStatusPanel[_ultraStatusBar.Panels.Count];
                _ultraStatusBar.Panels.CopyTo(panels, 0);

                foreach (var item in Items)
                {
                    var itemPanel = snapshotIndex < panels.Length ? (ICommandBarItem)panels[snapshotIndex].Tag : null;
                    if (itemPanel != null && item == itemPanel)
                    {
                        // The current panel already matched, so the cursor moves at least once and
                        // then past any further panels owned by the same item.
                        do
                        {
                            snapshotIndex++;
                            insertIndex++;
                        }
                        while (snapshotIndex < panels.Length && (ICommandBarItem)panels[snapshotIndex].Tag == item);
                    }
                    else
                    {
                        var count = _ultraStatusBar.Panels.Count;
                        item.Create(_items, insertIndex);
                        var added = _ultraStatusBar.Panels.Count - count;
                        for (i = 0; i < added; i++)
                        {
                            // Each panel this item's Create added is tagged with the item, so
                            // later updates can match it.
                            var panel = _ultraStatusBar.Panels[insertIndex++];
                            panel.Tag = item;
                        }
                    }
                }

                // Panels still unmatched after every item has been placed are hidden and removed,
                // which is what happens to out-of-order panels.
                while (snapshotIndex < panels.Length)
                {
                    if (panels[snapshotIndex].Control != null)
                    {
                        panels[snapshotIndex].Control.Visible = false;
                    }
                    _ultraStatusBar.Panels.Remove(panels[snapshotIndex]);
                    snapshotIndex++;
                }

                ResetUpdateRequired();
            }
        }

        private void WindowOnSizeChanged(IStudioWindow window)
        {
            // For example, with a default height of 22 and a padding of 4, a maximized window gets
            // a 26-pixel bar and any other state gets 22.
            var newHeight = window.WindowState == StudioWindowFormState.Maximized ?
                _defaultStatusBarHeight + StatusBarHeightPaddingValue : _defaultStatusBarHeight;

            // The size is only assigned when it actually changes.
            if (newHeight != _ultraStatusBar.Size.Height)
            {
                _ultraStatusBar.Size = new Size(_ultraStatusBar.Width, newHeight);
            }
        }

        private int StatusBarHeightPaddingValue
        {
            get
            {
                if (_statusBarHeightPaddingValue == null)
                {
                    // A resource value that fails to parse leaves 0, which means no padding; the
                    // result is cached, so the parse happens once.
                    int.TryParse(StringResources.statusBarPaddingValue, out var stringValue);
                    _statusBarHeightPaddingValue = stringValue;
                }
                return _statusBarHeightPaddingValue.Value;
            }
        }
    }
}
