using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// The main window: the command bars (main menu, ribbon, toolbars and status bar) over the
    /// Infragistics toolbars manager, a button per view on the left above the active view's explorer
    /// bar control, and the active view's content on the right.
    /// </summary>
    internal class StudioWindowForm : Form, IStudioWindowForm
    {
        private readonly IStudioWindow _window;
        private readonly UltraToolbarsManager _toolbarsManager;
        private readonly StudioWindowCommandBars _commandBars;
        private readonly SplitContainer _splitContainer;
        private readonly FlowLayoutPanel _viewButtons;
        private readonly Panel _explorerBarPanel;
        private bool _fullScreenMode;
        private FormWindowState _normalWindowState;
        private FormBorderStyle _normalBorderStyle;

        public StudioWindowForm(IStudioWindow window)
        {
            _window = window;
            Size = new Size(1024, 768);
            StartPosition = FormStartPosition.WindowsDefaultLocation;

            _toolbarsManager = new UltraToolbarsManager { DockWithinContainer = this };
            _toolbarsManager.Ribbon.Visible = true;
            _toolbarsManager.Ribbon.FileMenuStyle = FileMenuStyle.ApplicationMenu2010;
            _toolbarsManager.Ribbon.FileMenuButtonCaption = StringResources.FileMenuButtonCaption;
            _toolbarsManager.Toolbars.Add(new UltraToolbar("_mainMenu"));
            var topDockArea = new UltraToolbarsDockArea(Infragistics.Win.UltraWinToolbars.DockedPosition.Top, _toolbarsManager, this) { Dock = DockStyle.Top };
            var statusBar = new UltraStatusBar { Dock = DockStyle.Bottom };

            _viewButtons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            _explorerBarPanel = new Panel { Dock = DockStyle.Fill };
            _splitContainer = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 220, FixedPanel = FixedPanel.Panel1 };
            _splitContainer.Panel1.Controls.Add(_explorerBarPanel);
            _splitContainer.Panel1.Controls.Add(_viewButtons);

            Controls.Add(_splitContainer);
            Controls.Add(statusBar);
            Controls.Add(topDockArea);

            _commandBars = new StudioWindowCommandBars(window, _toolbarsManager, topDockArea, statusBar);
        }

        /// <summary>
        /// The window's toolbars manager, which its context menus are shown with.
        /// </summary>
        internal UltraToolbarsManager ToolbarsManager
        {
            get { return _toolbarsManager; }
        }

        internal IStudioWindow StudioWindow
        {
            get { return _window; }
        }

        /// <summary>
        /// A key that is an action's shortcut runs the action, as the translation environment's window (300) does;
        /// other keys go on to the focused control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (_window != null && _window.ActionService.ExecuteActionForShortcut(keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public Form Form
        {
            get { return this; }
        }

        public ICommandBars CommandBars
        {
            get { return _commandBars; }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public new StudioWindowFormState WindowState
        {
            get
            {
                switch (base.WindowState)
                {
                    case FormWindowState.Minimized:
                        return StudioWindowFormState.Minimized;
                    case FormWindowState.Maximized:
                        return StudioWindowFormState.Maximized;
                    default:
                        return StudioWindowFormState.Normal;
                }
            }
            set
            {
                base.WindowState = value == StudioWindowFormState.Minimized ? FormWindowState.Minimized
                    : value == StudioWindowFormState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Full screen hides the border and fills the screen; leaving it restores both.
        /// </summary>
        public bool FullScreenMode
        {
            get { return _fullScreenMode; }
            set
            {
                if (value == _fullScreenMode)
                {
                    return;
                }

                _fullScreenMode = value;
                if (value)
                {
                    _normalWindowState = base.WindowState;
                    _normalBorderStyle = FormBorderStyle;
                    FormBorderStyle = FormBorderStyle.None;
                    base.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    FormBorderStyle = _normalBorderStyle;
                    base.WindowState = _normalWindowState;
                }
            }
        }

        /// <summary>
        /// Adds a button for each of the window's views; pressing one makes its view the active view.
        /// </summary>
        public void LoadViews()
        {
            _viewButtons.Controls.Clear();
            foreach (IViewReference view in _window.Views)
            {
                var button = new Button { Text = view.Name, Tag = view, Width = 200, TextAlign = ContentAlignment.MiddleLeft, Image = view.Icon != null ? view.Icon.ToBitmap() : null, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText };
                button.Click += (sender, e) => _window.ActiveView = (IViewReference)((Control)sender).Tag;
                _viewButtons.Controls.Add(button);
            }

            UpdateActiveView();
        }

        /// <summary>
        /// Shows the active view's explorer bar and content controls, and puts its name in the title.
        /// </summary>
        public void UpdateActiveView()
        {
            IViewReference active = _window.ActiveView;
            _explorerBarPanel.Controls.Clear();
            _splitContainer.Panel2.Controls.Clear();
            if (active == null || !active.IsInitialized)
            {
                return;
            }

            Title = Application.ProductName + " - " + active.Name;
            ShowControl(_explorerBarPanel, active.View.GetExplorerBarControl());
            ShowControl(_splitContainer.Panel2, active.View.GetContentControl());
            UpdateViewState();
        }

        /// <summary>
        /// Marks the active view's button.
        /// </summary>
        public void UpdateViewState()
        {
            foreach (Control button in _viewButtons.Controls)
            {
                button.Font = new Font(Font, button.Tag == _window.ActiveView ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        private static void ShowControl(Control container, Control control)
        {
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                container.Controls.Add(control);
            }
        }
    }
}
