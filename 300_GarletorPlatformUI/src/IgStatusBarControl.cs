using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Implementation of ICommandBarControl using Infragistics status bar
    /// </summary>
    internal class IgStatusBarControl : IgAbstractStatusBarItem, ICommandBarControl
    {
        private bool _spring;
        private string _name;
        private bool _autoSize = true;
        /// <summary>
        /// Used only when AutoSize is false, and starts at 100.
        /// </summary>
        private int _width = 100;

        /// <summary>
        /// Constructs the control item
        /// </summary>
        /// <param name="id">The unique ID of the control</param>
        /// <param name="name">The name of the control</param>
        /// <param name="control">The control</param>
        public IgStatusBarControl(string id, string name, Control control)
            : base(id)
        {
            _name = name;
            Control = control;
            Control.SizeChanged += _control_SizeChanged;
        }

        /// <summary>
        /// The name of this control item
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // Panel edits are skipped before the panel exists or after it is disposed, and the
                // stored value is applied in OnPanelCreated.
                if (Panel != null && !Panel.Disposed)
                {
                    Panel.Text = Name;
                }
            }
        }

        /// <summary>
        /// The underlying control wrapped by this item
        /// </summary>
        public Control Control { get; }

        /// <summary>
        /// Indicates whether or not this control is auto-sizing
        /// </summary>
        public bool AutoSize
        {
            get { return _autoSize; }
            set
            {
                _autoSize = value;
                if (Panel != null && !Panel.Disposed)
                {
                    UpdatePanelSize();
                }
            }
        }

        /// <summary>
        /// The width of the control. 
        /// </summary>
        /// <remarks>This is only used of AutoSize is false</remarks>
        public int Width
        {
            get { return _width; }
            set
            {
                _width = value;
                if (Panel != null && !Panel.Disposed)
                {
                    UpdatePanelSize();
                }
            }
        }

        /// <summary>
        /// Indicates whether or not this panel should spring to fill it's container
        /// </summary>
        public bool Spring
        {
            get { return _spring; }
            set
            {
                _spring = value;
                if (Panel != null && !Panel.Disposed)
                {
                    Panel.SizingMode = _spring ? PanelSizingMode.Spring : PanelSizingMode.Fixed;
                }
            }
        }

        /// <summary>
        /// Visibility is pushed to both the panel and the hosted control, since hiding the panel
        /// alone could leave the control drawn.
        /// </summary>
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                if (Panel != null && !Panel.Disposed)
                {
                    Panel.Visible = value;

                    if (Panel.Control != null)
                    {
                        Panel.Control.Visible = value;
                    }
                }
            }
        }

        protected override internal void OnPanelCreated()
        {
            // Runs once the native panel exists. It hosts the control and copies across the name,
            // visibility and size that were stored earlier.
            Panel.Style = PanelStyle.ControlContainer;
            Panel.Control = Control;
            Panel.Text = Name;
            Panel.SizingMode = _spring ? PanelSizingMode.Spring : PanelSizingMode.Fixed;
            Control.Visible = Visible;

            UpdatePanelSize();
        }

        /// <summary>
        /// When AutoSize is on, the panel width follows the control. A fixed width ignores the
        /// control's resizes.
        /// </summary>
        private void _control_SizeChanged(object sender, EventArgs e)
        {
            if (AutoSize)
            {
                UpdatePanelSize();
            }
        }

        private void UpdatePanelSize()
        {
            if (Panel == null)
            {
                return;
            }

            Panel.Width = AutoSize ? Control.Width : Width;
        }
    }
}
