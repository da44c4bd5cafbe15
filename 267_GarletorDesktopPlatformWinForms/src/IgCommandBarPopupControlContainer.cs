/*
 * Wraps an Infragistics PopupControlContainerTool that shows a hosted control in a drop-down,
 * caching the caption, icon, key tip, shortcut and control until Create builds the tool. Create
 * skips invisible items and reuses the existing tool unless it is missing or disposed. A newly
 * built tool is registered in the toolbars manager. The tool is then added to the given
 * collection, either at an index or at the end. Property setters write to the fields and, once a
 * tool exists, to its shared properties. Opening the drop-down raises Showing, and Dispose clears
 * the images before disposing the tool.
 */
using System;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Common;

namespace Garletor.Platform.UI
{
    internal class IgCommandBarPopupControlContainer : AbstractCommandBarItem, ICommandBarPopupControlContainer
    {
        private Infragistics.Win.UltraWinToolbars.PopupControlContainerTool _popupControlContainer;
        private string _text;
        private System.Drawing.Icon _icon;
        private string _keyTip;
        private System.Windows.Forms.Shortcut _shortcut;
        private IPopupControl _control;

        /// <summary>
        /// Without an icon, the tool is created text-only.
        /// </summary>
        public IgCommandBarPopupControlContainer(string id, string text)
            : base(id)
        {
            _text = text;
        }

        public IgCommandBarPopupControlContainer(string id, string text, System.Drawing.Icon icon)
            : base(id)
        {
            _text = text;
            _icon = icon;
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                if (_popupControlContainer != null)
                {
                    _popupControlContainer.SharedProps.Caption = _text;
                }
            }
        }

        public System.Drawing.Icon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                if (_popupControlContainer != null)
                {
                    // Changing the icon after creation also switches the display style: image and
                    // text with an icon, text only without one. Bitmaps are 32x32 for the large
                    // appearance and 16x16 for the small one.
                    _popupControlContainer.SharedProps.AppearancesLarge.Appearance.Image = _icon != null ? IconUtil.IconToBitmap(_icon, 32, 32) : null;
                    _popupControlContainer.SharedProps.AppearancesSmall.Appearance.Image = _icon != null ? IconUtil.IconToBitmap(_icon, 16, 16) : null;
                    _popupControlContainer.SharedProps.DisplayStyle = _icon != null ? Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText : Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
                }
            }
        }

        public string KeyTip
        {
            get
            {
                return _keyTip;
            }
            set
            {
                _keyTip = value;
                if (_popupControlContainer != null)
                {
                    _popupControlContainer.SharedProps.KeyTip = _keyTip;
                }
            }
        }

        public System.Windows.Forms.Shortcut Shortcut
        {
            get
            {
                return _shortcut;
            }
            set
            {
                _shortcut = value;
                if (_popupControlContainer != null)
                {
                    _popupControlContainer.SharedProps.Shortcut = _shortcut;
                }
            }
        }

        public IPopupControl Control
        {
            get
            {
                return _control;
            }
            set
            {
                _control = value;
                // After creation, the hosted control is swapped into the existing tool; this path
                // does not set the control's Dock property the way Create does.
                if (_popupControlContainer != null)
                {
                    _popupControlContainer.Control = _control.Control;
                }
            }
        }

        public event System.EventHandler Showing;
        
        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // Hidden items are neither built nor inserted into the collection.
            if (!Visible)
            {
                return;
            }

            // The native command bar must be an UltraToolbarsManager; any other type fails this
            // cast.
            var garletorUltraToolbarsManager = (Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)nativeCommandBarItemCollection.NativeCommandBar;

            // A tool is built only when none exists or the previous one was disposed; each new
            // tool gets its own AfterToolDropdown handler.
            if (_popupControlContainer == null || _popupControlContainer.Disposed)
            {
                _popupControlContainer = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool(Id);
                _popupControlContainer.AfterToolDropdown += PopupControlContainerOnAfterToolDropdown;

                // set up the text and icon
                _popupControlContainer.SharedProps.Caption = _text;

                if (_icon != null)
                {
                    _popupControlContainer.SharedProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(_icon, 32, 32);
                    _popupControlContainer.SharedProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(_icon, 16, 16);
                }

                _popupControlContainer.SharedProps.DisplayStyle = _icon != null ? 
                    Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText : 
                    Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;

                _popupControlContainer.SharedProps.KeyTip = _keyTip;
                _popupControlContainer.SharedProps.Shortcut = _shortcut;

                if (_control != null)
                {
                    // The hosted control is docked to fill so it takes the whole drop-down area.
                    _control.Control.Dock = System.Windows.Forms.DockStyle.Fill;
                    _popupControlContainer.Control = _control.Control;
                }

                // Registration with the manager's Tools happens before the insert below, which
                // places this tool into the target collection.
                garletorUltraToolbarsManager.Tools.Add(_popupControlContainer);
            }
	        
            // An index of -1 means append at the end; any other value is passed to Insert as the
            // position.
            if (index != -1)
            {
                nativeCommandBarItemCollection.Insert(index, _popupControlContainer);
            }
            else
            {
                nativeCommandBarItemCollection.Add(_popupControlContainer);
            }
        }

        /// <summary>
        /// Runs after the drop-down has opened, so Showing subscribers are called once the popup is
        /// displayed.
        /// </summary>
        private void PopupControlContainerOnAfterToolDropdown(object sender, ToolDropdownEventArgs e)
        {
            OnShow();
        }

        private void OnShow()
        {
            if (Showing != null)
            {
                Showing(this, new System.EventArgs());
            }
        }

        public override void Dispose()
        {
            if (_popupControlContainer != null)
            {
                // Images are cleared from both appearances before the tool is disposed; the null
                // checks skip appearance sets or images that were never assigned.
                if (_popupControlContainer.SharedProps.AppearancesLarge != null)
                {
                    if (_popupControlContainer.SharedProps.AppearancesLarge.Appearance.Image != null)
                    {
                        _popupControlContainer.SharedProps.AppearancesLarge.Appearance.Image = null;
                    }
                }

                if (_popupControlContainer.SharedProps.AppearancesSmall != null)
                {
                    if (_popupControlContainer.SharedProps.AppearancesSmall.Appearance.Image != null)
                    {
                        _popupControlContainer.SharedProps.AppearancesSmall.Appearance.Image = null;
                    }
                }

                _popupControlContainer.Dispose();
                // Nulling the field makes setters stop writing to the tool and lets a later Create
                // build a new one.
                _popupControlContainer = null;
            }
        }
    }
}
