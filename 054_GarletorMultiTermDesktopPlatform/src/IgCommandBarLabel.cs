/*
 * Shows a text label in an Infragistics command bar as an ICommandBarLabel. Each setter stores its
 * value in a field and, once Create has produced the LabelTool instance, also writes it to that
 * tool, so properties can be set before or after creation. Create registers a root LabelTool with
 * the toolbars manager when needed, inserts an instance at the requested index and replays the
 * cached state onto it. Dispose releases the instance, after which setters only update the fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgCommandBarLabel : AbstractCommandBarItem, ICommandBarLabel
    {
        /// <summary>
        /// Width applied when Create places the label: 100 unless set earlier, and overwritten when
        /// AutoFit resizes the label.
        /// </summary>
        private int _width = 100;
        private string _text;
        private string _toolTipText;
        private Icon _icon;
        private CommandBarLabelSizingMode _sizingMode;
        /// <summary>
        /// Instance of the tool inside the owning collection; null before Create and after Dispose,
        /// which is what every setter tests before forwarding.
        /// </summary>
        private LabelTool _label;

        public IgCommandBarLabel(string id) : base(id)
        {
        }

        public event EventHandler Click;
        public event EventHandler DoubleClick;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                if (_label != null)
                {
                    _label.SharedProps.Caption = value;
                    // AutoFit labels take the tool's MinimumSize width after the caption changes,
                    // going through Width so the field and the tool stay in step.
                    if (_sizingMode == CommandBarLabelSizingMode.AutoFit)
                    {
                        Width = _label.MinimumSize.Width;
                    }
                }
            }
        }

        public string ToolTipText
        {
            get { return _toolTipText; }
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
            get { return _icon; }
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
            get { return _sizingMode; }
            set
            {
                _sizingMode = value;
                if (_label != null)
                {
                    // Only AutoSpring turns Spring on; every other mode turns it off explicitly,
                    // so a label moved out of AutoSpring stops stretching.
                    _label.InstanceProps.Spring = _sizingMode == CommandBarLabelSizingMode.AutoSpring
                        ? DefaultableBoolean.True
                        : DefaultableBoolean.False;
                    if (_sizingMode == CommandBarLabelSizingMode.AutoFit)
                    {
                        Width = _label.MinimumSize.Width;
                    }
                }
            }
        }

        public int Width
        {
            get
            {
                // Before Create the cached value is returned; afterwards the tool's own instance
                // width is read.
                if (_label == null) return _width;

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
            var igCommandBarItemCollection = (IgCommandBarItemCollection)nativeCommandBarItemCollection;
            var manager = igCommandBarItemCollection.Manager;

            // The root LabelTool is registered only when its key is not already indexed in the
            // manager; an existing tool under that key is reused as is.
            if (manager.Tools.IndexOf(TypedId) == -1)
            {
                LabelTool label;
                if (manager.Tools.Exists(TypedId))
                {
                    label = (LabelTool)manager.Tools[TypedId];
                }
                else
                {
                    label = new LabelTool(TypedId)
                    {
                        SharedProps =
                        {
                            Caption = Text,
                            ToolTipText = ToolTipText,
                            DisplayStyle = ToolDisplayStyle.TextOnlyAlways
                        }
                    };

                    manager.Tools.Add(label);
                }

            }

            // An instance is inserted only when this collection does not already hold the key, so
            // repeated Create calls add no duplicates to the same bar.
            if (igCommandBarItemCollection.Tools.IndexOf(TypedId) == -1)
            {
                _label = (LabelTool)igCommandBarItemCollection.Tools.InsertTool(index, TypedId);
                // Tag links the toolkit instance back to this wrapper object.
                _label.InstanceProps.Tag = this;
                _label.InstanceProps.Spring = _sizingMode == CommandBarLabelSizingMode.AutoSpring
                    ? DefaultableBoolean.True
                    : DefaultableBoolean.False;
                _label.SharedProps.Enabled =
                    Enabled;
                _label.InstanceProps.AppearancesSmall.Appearance.TextHAlign = HAlign.Left;
                _label.InstanceProps.AppearancesSmall.Appearance.TextVAlign = VAlign.Middle;
                UpdateIcon();
                // A width of zero leaves the toolkit's width in place; any other cached value,
                // such as the default 100, is applied.
                if (_width != 0)
                {
                    _label.InstanceProps.Width = _width;
                }

                // AutoFit runs last so that it overrides the width just applied, e.g. a cached 100
                // becomes the label's minimum width.
                if (_sizingMode == CommandBarLabelSizingMode.AutoFit)
                {
                    Width = _label.MinimumSize.Width;
                }
            }
        }

        /// <summary>
        /// Requires _label to be set, and callers check for null first. Builds 16x16 and 32x32
        /// bitmaps for the small and large appearances, or clears both when no icon is set.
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
            if (Click != null) Click(this, EventArgs.Empty);
        }

        protected virtual void OnDoubleClick()
        {
            if (DoubleClick != null) DoubleClick(this, EventArgs.Empty);
        }
    }
}
