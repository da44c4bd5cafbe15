/*
 * Represents a text label on an Infragistics toolbar, keeping its caption, tooltip, icon, width
 * and sizing mode in fields until Create builds the native LabelTool. Create registers a root tool
 * in the manager by the item's id if needed and inserts an instance into the target collection.
 * From then on each property setter also pushes its value into that instance. In AutoSize mode,
 * changing the text or the mode resets the width to the tool's minimum width. Dispose drops the
 * instance, after which setters update only the stored fields again.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.Desktop.Platform.WinForms
{
    internal class IgCommandBarLabel : AbstractCommandBarItem, ICommandBarLabel
    {
        private string _text;
        /// <summary>
        /// Default width used until the label is created; Create applies it only when it is
        /// non-zero, so 0 leaves the native default width in place.
        /// </summary>
        private int _width = 100;
        private string _toolTipText;
        private Icon _icon;
        private CommandBarLabelSizingMode _sizingMode;
        /// <summary>
        /// Native instance; null before Create and after Dispose, which is the test every setter
        /// uses before touching Infragistics properties.
        /// </summary>
        private LabelTool _label;

        public IgCommandBarLabel(string id) : base(id)
        {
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
                if (_label != null)
                {
                    _label.SharedProps.Caption = value;
                    // Re-measure after the caption changes: in AutoSize mode the width follows the
                    // minimum width the new text needs.
                    if (_sizingMode == CommandBarLabelSizingMode.AutoSize)
                    {
                        Width = _label.MinimumSize.Width;
                    }
                }
            }
        }

        public string ToolTipText
        {
            get
            {
                return _toolTipText;
            }
            set
            {
                _toolTipText = value;
                if (_label != null)
                {
                    _label.SharedProps.ToolTipText = value;
                }
            }
        }

        public Icon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                if (_label != null)
                {
                    UpdateIcon();
                }
            }
        }

        public CommandBarLabelSizingMode SizingMode
        {
            get
            {
                return _sizingMode;
            }
            set
            {
                _sizingMode = value;
                if (_label != null)
                {
                    // Only Spring mode turns the Spring flag on; switching to any other mode
                    // explicitly turns it off.
                    _label.InstanceProps.Spring = _sizingMode == CommandBarLabelSizingMode.Spring ? DefaultableBoolean.True : DefaultableBoolean.False;
                    if (_sizingMode == CommandBarLabelSizingMode.AutoSize)
                    {
                        Width = _label.MinimumSize.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Before creation, reads return the stored value; afterwards they return the native
        /// instance's width, which AutoSize may have replaced.
        /// </summary>
        public int Width
        {
            get
            {
                if (_label == null)
                {
                    return _width;
                }
                return _label.InstanceProps.Width;
            }
            set
            {
                _width = value;
                if (_label != null)
                {
                    _label.InstanceProps.Width = _width;
                }
            }
        }

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        protected override void OnEnabledChanged()
        {
            base.OnEnabledChanged();
            if (_label != null)
            {
                _label.SharedProps.Enabled = Enabled;
            }
        }

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            IgCommandBarItemCollection igCommandBarItemCollection = (IgCommandBarItemCollection)nativeCommandBarItemCollection;
            UltraToolbarsManager manager = igCommandBarItemCollection.Manager;
            // The root tool is registered in the manager only when its Tools collection has no
            // entry for this id; a new root gets the caption, the tooltip and a text-only display
            // style through its shared properties.
            if (manager.Tools.IndexOf(TypedId) == -1)
            {
                LabelTool labelTool;
                if (manager.Tools.Exists(TypedId))
                {
                    labelTool = (LabelTool)manager.Tools[TypedId];
                }
                else
                {
                    labelTool = new LabelTool(TypedId);
                    labelTool.SharedProps.Caption = Text;
                    labelTool.SharedProps.ToolTipText = ToolTipText;
                    labelTool.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                    manager.Tools.Add(labelTool);
                }
            }
            // An instance is inserted only when this collection does not already hold the id, so a
            // second Create for the same collection leaves the existing instance and _label
            // unchanged.
            if (igCommandBarItemCollection.Tools.IndexOf(TypedId) == -1)
            {
                _label = (LabelTool)igCommandBarItemCollection.Tools.InsertTool(index, TypedId);
                // Tag links the native instance back to this wrapper object.
                _label.InstanceProps.Tag = this;
                _label.InstanceProps.Spring = _sizingMode == CommandBarLabelSizingMode.Spring ? DefaultableBoolean.True : DefaultableBoolean.False;

                _label.SharedProps.Enabled = Enabled;
                _label.InstanceProps.AppearancesSmall.Appearance.TextHAlign = HAlign.Left;
                _label.InstanceProps.AppearancesSmall.Appearance.TextVAlign = VAlign.Middle;

                UpdateIcon();
                if (_width != 0)
                {
                    _label.InstanceProps.Width = _width;
                }
                // AutoSize runs last, so it overrides the stored width applied just above.
                if (_sizingMode == CommandBarLabelSizingMode.AutoSize)
                {
                    Width = _label.MinimumSize.Width;
                }
            }
        }

        /// <summary>
        /// Requires _label to be non-null. The icon is converted to a 16x16 bitmap for the small
        /// appearance and a 32x32 one for the large appearance; a null icon clears both images.
        /// </summary>
        private void UpdateIcon()
        {
            if (_icon != null)
            {
                _label.InstanceProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(_icon, 16, 16);
				_label.InstanceProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(_icon, 32, 32);
            }
            else
            {
                _label.InstanceProps.AppearancesSmall.Appearance.Image = null;
                _label.InstanceProps.AppearancesLarge.Appearance.Image = null;
            }
        }

        /// <summary>
        /// Only the native instance is disposed; the stored field values are kept, and setters go
        /// back to updating only them.
        /// </summary>
        public override void Dispose()
        {
            if (_label != null)
            {
                _label.Dispose();
                _label = null;
            }
        }

        protected virtual void OnClick()
        {
            if (Click != null)
            {
                Click(this, new EventArgs());
            }
        }

        protected virtual void OnDoubleClick()
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, new EventArgs());
            }
        }
    }
}
