/*
 * Hosts a WinForms control inside a status bar panel with container style. Name, Spring, AutoSize,
 * Width and Visible are stored in fields and copied to the panel only once it exists.
 * OnPanelCreated applies all of them at once, and the setters update the panel directly after
 * that. Width follows the control's width while AutoSize is on, and the fixed Width value
 * otherwise.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal class IgStatusBarControl : IgAbstractStatusBarItem, ICommandBarControl
    {
        private Control _control;
        private bool _spring;
        private string _name;
        private bool _autoSize = true;
        /// <summary>
        /// Used only when AutoSize is false. Defaults to 100 pixels.
        /// </summary>
        private int _width = 100;

        public IgStatusBarControl(string id, string name, Control control) : base(id)
        {
            _name = name;
            _control = control;
            // Subscribed in the constructor, so resizes of the control are seen from the start.
            // The handler only acts once a panel exists.
            _control.SizeChanged += _control_SizeChanged;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                // The panel shows Name as its text. Setters check for a null Panel because values
                // set before the panel exists are only stored until OnPanelCreated.
                if (Panel != null)
                {
                    Panel.Text = Name;
                }
            }
        }

        public Control Control
        {
            get
            {
                return _control;
            }
        }

        /// <summary>
        /// Gets or sets whether the item should be automatically sized based on preferred size of the control.
        /// </summary>
        public bool AutoSize
        {
            get
            {
                return _autoSize;
            }
            set
            {
                _autoSize = value;
                if (Panel != null)
                {
                    // The width is recalculated at once, because turning AutoSize on or off
                    // changes which source the width comes from.
                    UpdatePanelSize();
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the item in pixels. Width property is used when AutoSize is false.
        /// </summary>
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                if (Panel != null)
                {
                    UpdatePanelSize();
                }
            }
        }

        public bool Spring
        {
            get
            {
                return _spring;
            }
            set
            {
                _spring = value;
                if (Panel != null)
                {
                    // Spring lets the panel take the free space in the bar, and Fixed keeps the
                    // width set by UpdatePanelSize.
                    Panel.SizingMode = _spring ? PanelSizingMode.Spring : PanelSizingMode.Fixed;
                }
            }
        }

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                if (Panel != null)
                {
                    Panel.Visible = value;
                    // The hosted control is hidden or shown together with the panel, so it does
                    // not stay visible on its own.
                    if (Panel.Control != null)
                    {
                        Panel.Control.Visible = value;
                    }
                }
            }
        }

        protected internal override void OnPanelCreated()
        {
            Panel.Style = PanelStyle.ControlContainer;
            Panel.Control = _control;
            Panel.Text = Name;
            Panel.SizingMode = _spring ? PanelSizingMode.Spring : PanelSizingMode.Fixed;
            // The control's visibility is set to match this item, since it may have been created
            // with a different Visible value.
            _control.Visible = Visible;
            UpdatePanelSize();
        }

        private void _control_SizeChanged(object sender, EventArgs e)
        {
            // With AutoSize on, a control that grows from 80 to 120 pixels makes the panel 120
            // pixels wide. With AutoSize off, resizing the control has no effect.
            if (AutoSize && Panel != null)
            {
                UpdatePanelSize();
            }
        }

        private void UpdatePanelSize()
        {
            // Panel must not be null here. The callers check for that or run after the panel has
            // been created.
            if (AutoSize)
            {
                Panel.Width = Control.Width;
            }
            else
            {
                Panel.Width = Width;
            }
        }
    }
}
