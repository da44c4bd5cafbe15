/*
 * Keeps an Infragistics UltraStatusBar in line with the platform's status bar items, and adjusts
 * the bar's height when the window changes size. UpdateCommandBar follows the same two-pass
 * approach as the ribbon tab, but for panels. Each panel's Tag holds the item that created it, and
 * items create their panels through the IgStatusBarItemCollection built in the constructor.
 * Controls and labels are made by status-bar-specific factories, while separators and menus are
 * not supported. The height logic compares a height captured at construction with a padding value
 * that is loaded once, and also depends on whether desktop composition is on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgStatusBar : AbstractCommandBar, IStatusBar
    {
        private UltraStatusBar _ultraStatusBar;
        private IgStatusBarItemCollection _items;
        /// <summary>
        /// Taken from the bar's height at construction and used as the base for every later resize.
        /// </summary>
        private int _defaultStatusBarHeight;
        /// <summary>
        /// Cached after the first read. Null means the resource has not been parsed yet.
        /// </summary>
        private int? _statusBarHeightPaddingValue;
        private const int windowsVistaMajorVersion = 6;
        /// <summary>
        /// Cached after the first check, so changes to composition while the program runs are not
        /// seen.
        /// </summary>
        private bool? _isAeroEnabled;


        /// <summary>
        /// With PreserveSig set to false, a failing HRESULT is raised as an exception and the
        /// declared bool becomes the call's result.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false)]
        private static extern bool DwmIsCompositionEnabled();

        public IgStatusBar(IStudioWindow window, UltraStatusBar ultraStatusBar)
            : base(window, "statusbar")
        {
            _ultraStatusBar = ultraStatusBar;
            _items = new IgStatusBarItemCollection(_ultraStatusBar);
            _defaultStatusBarHeight = _ultraStatusBar.Size.Height;
            // The handler is attached for the life of the window, so the height is recalculated on
            // every size change.
            window.SizeChanged += WindowOnSizeChanged;
        }

        public override void UpdateCommandBar(bool force)
        {
            var actualItems = GetActualItems();
            if (UpdateRequired | force)
            {
                // First remove all invalid status bar items
                var panels = new UltraStatusPanel[_ultraStatusBar.Panels.Count];
                _ultraStatusBar.Panels.CopyTo(panels, 0);
                int index = 0;
                for (int i = 0; i < panels.Length; i++)
                {
                    UltraStatusPanel panel = panels[i];
                    var tag = panel.Tag;
                    if (tag == null || !(tag is ICommandBarItem) || !actualItems.Contains((ICommandBarItem)tag))
                    {
                        if (_ultraStatusBar.Panels[index].Control != null)
                        {
                            _ultraStatusBar.Panels[index].Control.Visible = false;
                        }
                        _ultraStatusBar.Panels.RemoveAt(index);
                        index--;
                    }
                    index++;
                }

                // Then update/add all status bar items
                index = 0;
                int actualIndex = 0;
                panels = new UltraStatusPanel[_ultraStatusBar.Panels.Count];
                _ultraStatusBar.Panels.CopyTo(panels, 0);

                foreach (ICommandBarItem item in actualItems)
                {
                    ICommandBarItem foundItem = null;
                    if (index < panels.Length)
                    {
                        foundItem = (ICommandBarItem)panels[index].Tag;
                    }
                    // Panels are matched to items by Tag in order. Consecutive panels with the
                    // same tag belong to one item and are skipped together.
                    if (foundItem != null && item == foundItem)
                    {
                        index++;
                        actualIndex++;
                        while (index < panels.Length && ReferenceEquals(panels[index].Tag, item))
                        {
                            index++;
                            actualIndex++;
                        }
                        var innerItem = item;
                        var subCommandBarItem = item as SubCommandBarItem;
                        if(subCommandBarItem != null)
                        {
                            innerItem = subCommandBarItem.InnerItem;
                        }
                        // Only a menu, after unwrapping a SubCommandBarItem, is asked to update
                        // its children. Other matched items are left as they are.
                        var menu = innerItem as IMenu;
                        if (menu != null)
                        {
                            (menu).UpdateCommandBar(force);
                        }
                    }
                    else
                    {
                        var itemCount = _ultraStatusBar.Panels.Count;
                        item.Create(_items, actualIndex);
                        var newItemCount = _ultraStatusBar.Panels.Count;
                        // item.Create might create new status bar panels
                        for (int i = 0; i < newItemCount - itemCount; i++)
                        {
                            // New panels are taken to sit at actualIndex and after, and are tagged
                            // with the item so the next update can match them.
                            var panel = _ultraStatusBar.Panels[actualIndex++];
                            panel.Tag = item; // Remember the user command bar item
                        }
                    }
                }

                // All valid items are now updated, so remove remaining ones
                while (index < panels.Length)
                {
                    // Unmatched panels left in the snapshot have their control hidden and are
                    // removed.
                    if (panels[index].Control != null)
                    {
                        panels[index].Control.Visible = false;
                    }
                    _ultraStatusBar.Panels.Remove(panels[index]);
                    index++;
                }
                ResetUpdateRequired();
            }
            else
            {
                foreach (var item in actualItems)
                {
                    // The unforced path only checks direct IMenu items and does not unwrap
                    // SubCommandBarItem as the forced path does.
                    if (item is IMenu)
                    {
                        var menu = (IMenu)item;
                        if (menu.Visible)
                        {
                            (menu).UpdateCommandBar(force);
                        }
                    }
                }
            }
        }

        public override ICommandBarControl CreateCommandBarControl(string id, string name, System.Windows.Forms.Control control)
        {
            return new IgStatusBarControl(id, name, control);
        }

        public override ICommandBarLabel CreateCommandBarLabel(string id)
        {
            return new IgStatusBarLabel(id);
        }

        public override ICommandBarSeparator CreateCommandBarSeparator(string id)
        {
            // The status bar cannot hold separators or menus, so these factory methods throw.
            throw new NotSupportedException();
        }

        public override IMenu CreateMenu(string id, string text)
        {
            throw new NotSupportedException();
        }

        public IStatusProgressBar CreateProgressBar(string id, string name)
        {
            return new IgStatusProgressBar2(id, name);
        }

        private void WindowOnSizeChanged(IStudioWindow window)
        {
            // Padding is added when composition is off or the window is maximized. For example,
            // with a bar 22 pixels tall at construction and a padding of 3, a maximized window
            // gets 25 and a restored window with composition on gets 22.
            int newHeight = ((IsAeroEnabled == false) || (window.WindowState == StudioWindowFormState.Maximized))
                ? _defaultStatusBarHeight + StatusBarHeightPaddingValue : _defaultStatusBarHeight;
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
                    int statusBarHeightPaddingValue;
                    // If parsing fails, TryParse leaves 0, so the padding becomes 0 and that 0 is
                    // cached.
                    int.TryParse(StringResources.statusBarPaddingValue, out statusBarHeightPaddingValue);
                    _statusBarHeightPaddingValue = statusBarHeightPaddingValue;
                }
                return (int)_statusBarHeightPaddingValue;
            }
        }

        private bool IsAeroEnabled
        {
            get
            {
                if (_isAeroEnabled == null)
                {
                    // The major version is checked first, so dwmapi.dll is not called on systems
                    // older than major version 6.
                    _isAeroEnabled = Environment.OSVersion != null
                                           && Environment.OSVersion.Version.Major >= windowsVistaMajorVersion
                                           && DwmIsCompositionEnabled();
                }
                return (bool)_isAeroEnabled;
            }
        }
    }
}
