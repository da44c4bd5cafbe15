/*
 * Hosts a WinForms control in an Infragistics PopupControlContainerTool so that it drops down from
 * a command bar. Text, Icon, KeyTip, Shortcut and Control are cached in fields and copied to the
 * tool whenever it exists, so they can be set before or after Create. Create builds the tool,
 * registers it with the toolbars manager and then places it in the target collection; its
 * AfterToolDropdown handler raises Showing. Dispose clears the tool's images, disposes the tool
 * and drops the reference, so a later Create starts over.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Infragistics.Win.UltraWinToolbars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgCommandBarPopupControlContainer : AbstractCommandBarItem, ICommandBarPopupControlContainer
    {
        #region Fields

        /// <summary>
        /// The tool shared by Create, the setters and Dispose; null before the first Create and
        /// after Dispose.
        /// </summary>
        private PopupControlContainerTool _popupControlContainer;

        private string _text;
        private System.Drawing.Icon _icon;
        private string _keyTip;
        private Shortcut _shortcut;
        private IPopupControl _control;

        #endregion

        #region Constructors

        public IgCommandBarPopupControlContainer(string id, string text) : base(id)
        {
            _text = text;
        }

        public IgCommandBarPopupControlContainer(string id, string text, System.Drawing.Icon icon)
            : base(id)
        {
            _text = text;
            _icon = icon;
        }

        #endregion

        #region ICommandBarPopupControlContainer Members

        /// <inheritdoc />
        public string Text
        {
            get { return _text; }
            set 
            {
                _text = value;
                if (_popupControlContainer != null)
                {
                    _popupControlContainer.SharedProps.Caption = _text;
                }
            }
        }

        /// <inheritdoc />
        public System.Drawing.Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                if (_popupControlContainer != null)
                {
                    // Setting null clears both images and switches the tool back to text only; any
                    // other icon yields 32x32 and 16x16 bitmaps and image-and-text display.
                    _popupControlContainer.SharedProps.AppearancesLarge.Appearance.Image = _icon == null ? null : IconUtil.IconToBitmap(_icon, 32, 32);
                    _popupControlContainer.SharedProps.AppearancesSmall.Appearance.Image = _icon == null ? null : IconUtil.IconToBitmap(_icon, 16, 16);
                    _popupControlContainer.SharedProps.DisplayStyle = _icon != null ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.TextOnlyAlways;
                }
            }
        }

        ///<inheritdoc/>
        public string KeyTip
        {
            get { return _keyTip; }
            set
            {
                _keyTip = value;
                if (_popupControlContainer != null)
                {
                    _popupControlContainer.SharedProps.KeyTip = _keyTip;
                }
            }
        }

        ///<inheritdoc/>
        public Shortcut Shortcut
        {
            get { return _shortcut; }
            set 
            { 
                _shortcut = value; 
                if (_popupControlContainer != null)
                {
                    _popupControlContainer.SharedProps.Shortcut = _shortcut;
                }
            }
        }
     
        /// <inheritdoc />
        public IPopupControl Control
        {
            get { return _control; }
            set
            {
                _control = value;
                if (_popupControlContainer != null)
                {
                    // Passes the hosted WinForms control, or null to detach it.
                    _popupControlContainer.Control = _control == null ? null : _control.Control;
                }
            }
        }

        /// <inheritdoc />
        public event EventHandler Showing;

        #endregion

        /// <inheritdoc />
        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // Invisible items are skipped entirely: no tool is built and nothing is inserted.
            if (Visible)
            {
                // NativeCommandBar returns the manager on IgCommandBarItemCollection, so this cast
                // depends on that collection type.
                var manager = (UltraToolbarsManager)nativeCommandBarItemCollection.NativeCommandBar;

                // The tool is rebuilt when it is missing or already disposed; otherwise the
                // existing one is placed again.
                if (_popupControlContainer == null || _popupControlContainer.Disposed)
                {
                    _popupControlContainer = new PopupControlContainerTool(Id);
                    // The handler is subscribed once per new tool, so Showing fires after each
                    // drop-down of the current tool.
                    _popupControlContainer.AfterToolDropdown+=PopupControlContainerOnAfterToolDropdown;
                    _popupControlContainer.SharedProps.Caption = _text; 
                    if (_icon != null) 
                    {
                        _popupControlContainer.SharedProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(_icon, 32, 32);
                        _popupControlContainer.SharedProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(_icon, 16, 16);
                    }

                    _popupControlContainer.SharedProps.DisplayStyle = _icon != null
                                                                            ?
                                                                                ToolDisplayStyle.ImageAndText
                                                                            : ToolDisplayStyle.TextOnlyAlways;

                    _popupControlContainer.SharedProps.KeyTip = _keyTip;
                    _popupControlContainer.SharedProps.Shortcut = _shortcut;

                    if (_control != null)
                    {
                        // Fill makes the hosted control take up the popup's whole area.
                        _control.Control.Dock = DockStyle.Fill;
                        _popupControlContainer.Control = _control.Control;
                    }
                    // The tool is registered with the manager before it is placed, because the
                    // collection's Add and Insert pass only the tool's Key.
                    manager.Tools.Add(_popupControlContainer);
                }

                // -1 means append: for example, index 2 inserts at position 2, while -1 adds the
                // tool after the last item.
                if (index != -1)
                {
                    nativeCommandBarItemCollection.Insert(index, _popupControlContainer);
                }
                else
                {
                    nativeCommandBarItemCollection.Add(_popupControlContainer);
                }
            }
        }

        private void PopupControlContainerOnAfterToolDropdown(object sender,
                                                              ToolDropdownEventArgs e)
        {
            OnShow();
        }

        private void OnShow()
        {
            if (Showing != null)
            {
                Showing(this, new EventArgs());
            }
        }

        ///<inheritdoc/>
        public override void Dispose()
        {
            // Images are cleared before the tool is disposed; the null checks skip appearances
            // that were never created.
            if (_popupControlContainer != null)
            {
                if (_popupControlContainer.SharedProps.AppearancesLarge != null
                    &&
                    _popupControlContainer.SharedProps.AppearancesLarge.Appearance.Image != null)
                {
                    _popupControlContainer.SharedProps.AppearancesLarge.Appearance.Image = null;
                }

                if (_popupControlContainer.SharedProps.AppearancesSmall != null
                    &&
                    _popupControlContainer.SharedProps.AppearancesSmall.Appearance.Image != null)
                {
                    _popupControlContainer.SharedProps.AppearancesSmall.Appearance.Image = null;
                }

                _popupControlContainer.Dispose();
                // Clearing the reference lets the next Create build a fresh tool and makes the
                // setters stop forwarding.
                _popupControlContainer = null;
            }
        }
    }

}
