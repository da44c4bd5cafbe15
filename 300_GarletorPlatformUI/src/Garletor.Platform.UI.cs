/*
 * Routes docking view-part operations to one of two docking content controls, a left explorer bar
 * or a center area, and re-raises their view-part events from a single object. It also wraps a
 * native toolbar as the main menu and reads the OS version, adding the registry ReleaseID on major
 * version 10. It provides a yes/no question dialog that writes the user's answer into its data
 * model. A wizard summary page shows HTML through a temporary file that is deleted once loaded. An
 * adapter exposes a WPF window handle as a Win32 owner, and a DPI service picks a scaling
 * algorithm from the detected OS version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Interop;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.Win32;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.Dialogs;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;
using Path = System.IO.Path;
using Window = System.Windows.Window;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Combines a left-docked explorer bar control and a center content control behind one
    /// interface, sending each per-part call to whichever control owns that part. Init must run
    /// before any per-part call, because until then _viewPartMap is null and the lookups throw
    /// NullReferenceException.
    /// </summary>
    internal class DockingViewContentControlEx : IDockingViewContentControlEx
    {
        readonly DockingViewContentControl _explorerBarControl;
        readonly DockingViewContentControl _contentControl;
        AbstractDockingViewEx _view;
        /// <summary>
        /// Maps each known view part to the control chosen from its layout's DockedArea; looking up
        /// a part that was never added throws KeyNotFoundException from the dictionary indexer.
        /// </summary>
        Dictionary<IViewPartReference, DockingViewContentControl> _viewPartMap;

        public DockingViewContentControlEx()
        {
            _explorerBarControl = new DockingViewContentControl(DockedArea.Left);
            _contentControl = new DockingViewContentControl(DockedArea.Center);
            // Subscribing in the constructor means events from both inner controls surface through
            // this object's events for its whole lifetime, whichever control raised them.
            AttachEvents(_explorerBarControl);
            AttachEvents(_contentControl);
        }

        public void Dispose()
        {
            _explorerBarControl.Dispose();
            _contentControl.Dispose();
        }

        public IInternalUIControl CreateExplorerBarControl()
        {
            return _explorerBarControl.Create();
        }

        public IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference)
        {
            return GetDockingViewContentControl(viewPartReference).CreateViewPartToolBarManager(viewPartReference);
        }

        public ISettingsGroup Settings
        {
            // Reads come from the content control only, while the setter pushes the same settings
            // group into both controls so they persist into one place.
            get => _contentControl.Settings;
            set
            {
                _contentControl.Settings = value;
                _explorerBarControl.Settings = value;
            }
        }

        public void SaveState()
        {
            _explorerBarControl.SaveState();
            _contentControl.SaveState();
        }

        public bool LoadState()
        {
            // The explorer bar's load result is discarded, so the returned flag reflects only
            // whether the content control restored its state.
            _explorerBarControl.LoadState();
            return _contentControl.LoadState();
        }

        public void UnpinAll()
        {
            // Only center-area parts are affected; explorer bar parts keep their pin state.
            _contentControl.UnpinAll();
        }

        public event ViewPartStateEventHandler ShowingViewPart;

        public event ViewPartStateEventHandler ViewPartShown;

        public event ViewPartStateEventHandler HidingViewPart;

        public event ViewPartStateEventHandler ViewPartHidden;

        public event ViewPartStateEventHandler ActivatingViewPart;

        public event ViewPartStateEventHandler ViewPartActivated;

        public event ViewPartStateCancelEventHandler DeactivatingViewPart;

        public event ViewPartStateEventHandler ViewPartDeactivated;

        public event ViewPartStateCancelEventHandler RemovingViewPart;

        public event ViewPartStateEventHandler ViewPartRemoved;

        public event ViewPartStateEventHandler ActiveViewPartChanged;

        public void Init(IViewWithParts view)
        {
            // The cast throws InvalidCastException for any view that is not an
            // AbstractDockingViewEx, which AddViewPart needs for GetLayoutInfo.
            _view = (AbstractDockingViewEx) view;
            // A fresh map on every Init drops routes from any earlier view, and parts are routed
            // before the inner controls are initialised with the same view.
            _viewPartMap = new Dictionary<IViewPartReference, DockingViewContentControl>();
            foreach (var vpr in view.ViewParts)
            {
                AddViewPart(vpr);
            }
            _contentControl.Init(view);
            _explorerBarControl.Init(view);
        }

        public void SetActiveViewPart(IViewPartReference viewPartReference)
        {
            GetDockingViewContentControl(viewPartReference).SetActiveViewPart(viewPartReference);
        }

        public void InitializeViewPart(IViewPartReference viewPartReference)
        {
            GetDockingViewContentControl(viewPartReference).InitializeViewPart(viewPartReference);
        }

        public void UpdateViewPartProperties(IViewPartReference viewPartReference)
        {
            GetDockingViewContentControl(viewPartReference).UpdateViewPartProperties(viewPartReference);
        }

        public void ShowViewPart(IViewPartReference viewPartReference, bool selectTab = true)
        {
            GetDockingViewContentControl(viewPartReference).ShowViewPart(viewPartReference, selectTab);
        }

        public bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPartReference viewPartToShow, IViewPartReference controlPaneThatCannotBeHidden)
        {
            // Only the part being shown picks the control; the part that cannot be hidden is
            // passed through without its own lookup.
            return GetDockingViewContentControl(viewPartToShow).CanShowViewPartWithoutHidingAnotherViewPart(viewPartToShow, controlPaneThatCannotBeHidden);
        }

        public void FlashViewPart(IViewPartReference viewPartReference)
        {
            GetDockingViewContentControl(viewPartReference).FlashViewPart(viewPartReference);
        }

        public void HideViewPart(IViewPartReference viewPartReference)
        {
            GetDockingViewContentControl(viewPartReference).HideViewPart(viewPartReference);
        }

        public void ReloadViewParts()
        {
            _contentControl.ReloadViewParts();
            _explorerBarControl.ReloadViewParts();
        }

        public IInternalUIControl Create()
        {
            // Returns the center control's UI; the explorer bar's UI comes separately from
            // CreateExplorerBarControl.
            return _contentControl.Create();
        }

        public void NotifyViewPartAdded(IViewPartReference viewPartReference)
        {
            // The route is recorded first so that the control returned by AddViewPart, and any
            // later lookup, already knows the new part when it is notified.
            AddViewPart(viewPartReference).NotifyViewPartAdded(viewPartReference);
        }

        public void NotifyViewPartRemoved(IViewPartReference viewPartReference)
        {
            // The owning control is notified while the route still exists; removing the entry
            // first would make this lookup throw KeyNotFoundException.
            GetDockingViewContentControl(viewPartReference).NotifyViewPartRemoved(viewPartReference);
            RemoveViewPart(viewPartReference);
        }

        public bool IsInView(IViewPartReference viewPartReference)
        {
            return (GetDockingViewContentControl(viewPartReference)).IsInView(viewPartReference);
        }

        public bool IsVisible(IViewPartReference viewPartReference)
        {
            return (GetDockingViewContentControl(viewPartReference)).IsVisible(viewPartReference);
        }

        DockingViewContentControl AddViewPart(IViewPartReference viewPartReference)
        {
            // Center goes to the content control and every other docked area goes to the explorer
            // bar; for example a part laid out as DockedArea.Left is routed to
            // _explorerBarControl.
            DockingViewPartLayoutInfo info = _view.GetLayoutInfo(viewPartReference);
            if (info.DockedArea == DockedArea.Center)
            {
                // Assigning through the indexer overwrites any existing entry, so re-adding a part
                // re-routes it according to its current layout instead of throwing on a duplicate
                // key.
                _viewPartMap[viewPartReference] = _contentControl;
            }
            else
            {
                _viewPartMap[viewPartReference] = _explorerBarControl;
            }
            return _viewPartMap[viewPartReference];
        }

        void RemoveViewPart(IViewPartReference viewPartReference)
        {
            // Dictionary.Remove returns false for an unknown reference rather than throwing, so
            // removing twice is harmless here.
            _viewPartMap.Remove(viewPartReference);
        }

        DockingViewContentControl GetDockingViewContentControl(IViewPartReference viewPartReference)
        {
            return _viewPartMap[viewPartReference];
        }

        void AttachEvents(IDockingViewContentControl c)
        {
            c.ActivatingViewPart += OnActivatingViewPart;
            c.ActiveViewPartChanged += OnActiveViewPartChanged;
            c.DeactivatingViewPart += OnDeactivatingViewPart;
            c.HidingViewPart += OnHidingViewPart;
            c.RemovingViewPart += OnRemovingViewPart;
            c.ShowingViewPart += OnShowingViewPart;
            c.ViewPartActivated += OnViewPartActivated;
            c.ViewPartDeactivated += OnViewPartDeactivated;
            c.ViewPartHidden += OnViewPartHidden;
            c.ViewPartRemoved += OnViewPartRemoved;
            c.ViewPartShown += OnViewPartShown;
        }

        void DetachEvents(IDockingViewContentControl c)
        {
            c.ActivatingViewPart -= OnActivatingViewPart;
            c.ActiveViewPartChanged -= OnActiveViewPartChanged;
            c.DeactivatingViewPart -= OnDeactivatingViewPart;
            c.HidingViewPart -= OnHidingViewPart;
            c.RemovingViewPart -= OnRemovingViewPart;
            c.ShowingViewPart -= OnShowingViewPart;
            c.ViewPartActivated -= OnViewPartActivated;
            c.ViewPartDeactivated -= OnViewPartDeactivated;
            c.ViewPartHidden -= OnViewPartHidden;
            c.ViewPartRemoved -= OnViewPartRemoved;
            c.ViewPartShown -= OnViewPartShown;
        }

        /// <summary>
        /// Each relay handler re-raises the inner control's event with the same view and part, and
        /// does nothing when this object has no subscribers.
        /// </summary>
        void OnShowingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (ShowingViewPart != null)
            {
                ShowingViewPart(view, viewPartReference);
            }
        }

        void OnViewPartShown(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (ViewPartShown != null)
            {
                ViewPartShown(view, viewPartReference);
            }
        }

        void OnHidingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (HidingViewPart != null)
            {
                HidingViewPart(view, viewPartReference);
            }
        }

        void OnViewPartHidden(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (ViewPartHidden != null)
            {
                ViewPartHidden(view, viewPartReference);
            }
        }

        void OnActivatingViewPart(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (ActivatingViewPart != null)
            {
                ActivatingViewPart(view, viewPartReference);
            }
        }

        void OnViewPartActivated(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (ViewPartActivated != null)
            {
                ViewPartActivated(view, viewPartReference);
            }
        }

        /// <summary>
        /// The cancel flag is passed by reference, so a subscriber that sets it to true hands that
        /// value back to the inner control that raised the event.
        /// </summary>
        void OnDeactivatingViewPart(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel)
        {
            if (DeactivatingViewPart != null)
            {
                DeactivatingViewPart(view, viewPartReference, ref cancel);
            }
        }

        void OnViewPartDeactivated(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (ViewPartDeactivated != null)
            {
                ViewPartDeactivated(view, viewPartReference);
            }
        }

        void OnRemovingViewPart(IViewWithParts view, IViewPartReference viewPartReference, ref bool cancel)
        {
            if (RemovingViewPart != null)
            {
                RemovingViewPart(view, viewPartReference, ref cancel);
            }
        }

        void OnViewPartRemoved(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (ViewPartRemoved != null)
            {
                ViewPartRemoved(view, viewPartReference);
            }
        }

        void OnActiveViewPartChanged(IViewWithParts view, IViewPartReference viewPartReference)
        {
            if (ActiveViewPartChanged != null)
            {
                ActiveViewPartChanged(view, viewPartReference);
            }
        }
    }

    // controls the creation of the main menu
    internal class IgMainMenu : IgCommandBar, IMenu, ICommandBarItem, IRibbonCustomizationItem
    {
        private readonly UltraToolbar _nativeMenu;
        private bool _visible = true;

        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The base command bar is built over the native toolbar's Tools collection, so items added
        /// through this menu are hosted in that toolbar.
        /// </summary>
        public IgMainMenu(IStudioWindow window, string id, UltraToolbar nativeMenu)
            : base(window, id, nativeMenu.Tools)
        {
            _nativeMenu = nativeMenu;
        }

        public event EventHandler Showing;

        public string Text
        {
            // The main menu has no caption or icon of its own: Text always reads empty, Icon
            // always reads null, and both setters ignore the value.
            get => "";
            set { }
        }

        public Icon Icon
        {
            get => null;
            set { }
        }

        public bool IsDynamic => false;

        public bool Visible
        {
            get
            {
                // An explicit hide wins; otherwise the menu counts as visible only if at least one
                // item is visible and is not a separator. For example, a visible separator plus a
                // hidden command gives false.
                if (!_visible) return false;

                return Items.Any(item => item.Visible && !IsCommandBarSeparator(item));
            }
            set { _visible = value; }
        }

        public ICommandBar Parent
        {
            get => null;
            // The main menu has no parent; reading gives null and assigning any value throws
            // InvalidOperationException.
            set => throw new InvalidOperationException();
        }

        /// <summary>
        /// Nothing to create here, since the native toolbar already exists and was passed to the
        /// constructor.
        /// </summary>
        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index) { }

        public void Dispose()
        {
            // Disposes each contained item; the menu's own native toolbar is left untouched.
            foreach (ICommandBarItem item in Items)
            {
                item.Dispose();
            }
        }

        public override void MarkUpdateRequired()
        {
            base.MarkUpdateRequired();
            if (Parent != null)
            {
                Parent.MarkUpdateRequired();
            }
        }

        #region IRibbonCustomizationItem

        /// <summary>
        /// The nullable interface members are passed straight through to the CustomizationType and
        /// IsCustomItem members inherited from the base command bar.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            get => CustomizationType;
            set => CustomizationType = value;
        }

        bool? IRibbonCustomizationItem.IsCustomItem
        {
            get => IsCustomItem;
            set => IsCustomItem = value;
        }

        #endregion
    }

    [ExcludeFromCodeCoverage]
    internal class OsWindowsDetector : IOsDetector
    {
        /// <summary>
        /// On major version 10 the minor version is replaced by the ReleaseID value read from this
        /// registry key.
        /// </summary>
        private const string RegistryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";
        private const string RegistryValue = @"ReleaseID";
        private const int Windows10_Major = 10;

        public OsWindowsDetector()
        {
            // Detection runs once here, so MajorVersion and MinorVersion are fixed for the life of
            // the instance.
            DetectOsVersion();
        }

        public int MajorVersion { get; private set; }

        public int MinorVersion { get; private set; }

        private void DetectOsVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            MajorVersion = os.Version.Major;
            MinorVersion = os.Version.Minor;

            if (MajorVersion == Windows10_Major)
            {
                int releaseId;
                // Registry.GetValue yields null when the key or value is absent, and `as string`
                // yields null for a non-string value; TryParse then fails and the OS minor version
                // is kept. A value of "1234" would set MinorVersion to 1234.
                if (int.TryParse(Registry.GetValue(RegistryKey, RegistryValue, null) as string, out releaseId))
                {
                    MinorVersion = releaseId;
                }
            }
        }
    }

    /// <summary>
    /// A dialog for asking yes/no questions.
    /// </summary>
    internal class QuestionDialog : DisplayForm, IWindow<QuestionDialogData>
    {
        private CheckBox _dontAskCheckBox;
        private Label _questionLabel;
        private TableLayoutPanel _tableLayoutPanel1;
        /// <summary>
        /// Set by SetData; both event handlers write into this object, so the answer is delivered
        /// by changing the caller's model, and SetData must run before the user can click or check
        /// anything.
        /// </summary>
        private QuestionDialogData _questionDialogData;
        private readonly System.ComponentModel.Container _components;

        /// <summary>
        /// The button that was selected in the dialog.
        /// </summary>
        public Buttons SelectedButton { get; private set; } = Buttons.Cancel;

        /// <summary>
        /// Creates a new instance of <see cref="QuestionDialog"/>.
        /// </summary>
        public QuestionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets which buttons that are visible in the dialog.
        /// </summary>
        public Buttons Buttons
        {
            get => ButtonPanel.Buttons;
            set => ButtonPanel.Buttons = value;
        }

        /// <summary>
        /// Gets button panel for this form.
        /// </summary>
        public ButtonPanel ButtonPanel { get; private set; }

        /// <summary>
        /// Clean-up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private methods

        /// <summary>
        /// Lays the dialog out in one table column: question in row 0, the don't-ask checkbox in
        /// row 1 and the buttons in row 2. The label's MaximumSize of 600 by 0 wraps text at 600
        /// pixels with no height limit, and the YesNo default here is replaced by SetData.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionDialog));
            ButtonPanel = new ButtonPanel();
            _dontAskCheckBox = new CheckBox();
            _dontAskCheckBox.CheckedChanged += new EventHandler(_dontAskCheckBox_CheckedChanged);
            _questionLabel = new Label();
            _tableLayoutPanel1 = new TableLayoutPanel();
            _tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // _buttonPanel
            // 
            resources.ApplyResources(ButtonPanel, "_buttonPanel");
            ButtonPanel.ButtonHeight = 23;
            ButtonPanel.ButtonMargin = 8;
            ButtonPanel.ButtonRightMargin = 8;
            ButtonPanel.Buttons = (Buttons.YesNo);
            ButtonPanel.ButtonTopMargin = 8;
            ButtonPanel.ButtonWidth = 75;
            ButtonPanel.MinimumSize = new Size(174, 39);
            ButtonPanel.Name = "_buttonPanel";
            ButtonPanel.ButtonClicked += new ButtonClickEventHandler(_buttonPanel_ButtonClicked);
            // 
            // _dontAskCheckBox
            // 
            resources.ApplyResources(_dontAskCheckBox, "_dontAskCheckBox");
            _dontAskCheckBox.Name = "_dontAskCheckBox";
            // 
            // _questionLabel
            // 
            resources.ApplyResources(_questionLabel, "_questionLabel");
            _questionLabel.MaximumSize = new Size(600, 0);
            _questionLabel.Name = "_questionLabel";
            // 
            // _tableLayoutPanel1
            // 
            resources.ApplyResources(_tableLayoutPanel1, "tableLayoutPanel1");
            _tableLayoutPanel1.Controls.Add(_questionLabel, 0, 0);
            _tableLayoutPanel1.Controls.Add(ButtonPanel, 0, 2);
            _tableLayoutPanel1.Controls.Add(_dontAskCheckBox, 0, 1);
            _tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // QuestionDialog
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(_tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "QuestionDialog";
            _tableLayoutPanel1.ResumeLayout(false);
            _tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void _dontAskCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox straight into the model, so its value at close is what the
            // caller sees.
            _questionDialogData.DontAskAgain = _dontAskCheckBox.Checked;
        }

        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            // Records the last button clicked in the model rather than in a field of the dialog.
            _questionDialogData.ClickedButton = buttonType;
        }

        #endregion

        public void SetData(QuestionDialogData model)
        {
            _questionDialogData = model;
            // A null or empty title falls back to the standard question title resource.
            Text = string.IsNullOrEmpty(_questionDialogData.DialogTitle) ? StringResources.MessageService_QuestionTitle : _questionDialogData.DialogTitle;
            // The don't-ask checkbox is shown only when the model asks for it, and its checked
            // state starts unchanged.
            _dontAskCheckBox.Visible = _questionDialogData.ShouldShowDontAskAgainCheck;
            _questionLabel.Text = _questionDialogData.Question;
            Buttons = _questionDialogData.Buttons;
        }
    }

    /// <summary>
    /// Wizard page which will display a message.
    /// </summary>
    public class SummaryWizardPageControl : UserControl, ISummaryWizardPageControl, IWizardControl
    {
        /// <summary>
        /// Holds the path of the latest temporary HTML file written by LoadSummary, so the
        /// load-completed handler knows what to delete.
        /// </summary>
        private string _tempfile;
        private System.ComponentModel.IContainer _components;
        private WebBrowser _webBrowser;

        /// <summary>
        /// Constructs a summary page.
        /// </summary>
        public SummaryWizardPageControl()
        {
            InitializeComponent();
            _webBrowser.DocumentCompleted += _webBrowser_DocumentCompleted;
        }

        /// <summary>
        /// Loads the summary text.
        /// </summary>
        /// <param name="summaryText">The summary text.</param>
        public void LoadSummary(string summaryText)
        {
            // A new GUID in the name gives each call its own file in the user's temp folder, so
            // separate summaries do not overwrite each other.
            _tempfile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
            using (FileStream fs = File.Create(_tempfile))
            {
                // Encoding.Unicode writes UTF-16 with a byte-order mark at the start of the file,
                // which lets the browser detect the encoding of the summary text.
                using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
                {
                    sw.Write(summaryText);
                }
            }
            // The browser loads the HTML from disk through a file URL, and the file is removed
            // once DocumentCompleted fires.
            _webBrowser.Navigate("file://" + _tempfile);
        }

        #region ISummaryWizardPageControl

        /// <summary>
        /// Gets the wizard page control.
        /// </summary>
        public IWizardControl Control => this;

        #endregion

        private void _webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can fire more than once for one navigation, so the existence check
            // makes any later deletion attempt a no-op instead of an error.
            if (_tempfile != null && File.Exists(_tempfile))
            {
                File.Delete(_tempfile);
            }
        }

        /// <summary>
        /// Clean-up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _webBrowser = new WebBrowser();
            SuspendLayout();
            // 
            // _webBrowser
            // 
            _webBrowser.Dock = DockStyle.Fill;
            _webBrowser.Location = new Point(0, 0);
            _webBrowser.MinimumSize = new Size(20, 20);
            _webBrowser.Name = "_webBrowser";
            _webBrowser.Size = new Size(536, 150);
            _webBrowser.TabIndex = 0;
            // 
            // SummaryWizardPageControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_webBrowser);
            Name = "SummaryWizardPageControl";
            Size = new Size(536, 150);
            ResumeLayout(false);
        }
    }
}

namespace Garletor.Platform.UI.Wizard.Framework
{
    /// <summary>
    /// Interaction logic for WizardJobPageView.xaml
    /// </summary>
    public partial class WizardJobPageView
    {
        /// <summary>
        /// Constructs a page view.
        /// </summary>
        public WizardJobPageView()
        {
            // Loads the XAML-defined content of this page view.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Lets WinForms-style code treat a WPF window as its owner by exposing the WPF window's native
    /// handle.
    /// </summary>
    internal class WpfOwnerAdapter : IOwnerAdapter
    {
        private readonly Window _window;

        public WpfOwnerAdapter(Window window)
        {
            _window = window;
        }

        public IDisposableWin32Window Get()
        {
            // Each call wraps the handle in a new native window object; the adapter keeps no
            // reference, so the caller must dispose it. WindowInteropHelper gives a zero handle if
            // the WPF window has no native window yet.
            DisposableNativeWindow owner = new DisposableNativeWindow();
            owner.AssignHandle(new WindowInteropHelper(_window).Handle);
            return owner;
        }
    }
}

namespace Garletor.Platform.UI.Dpi
{
    /// <summary>
    /// Works out the screen scale factor by comparing desktop physical resolution with logical
    /// resolution, falling back to the reported DPI divided by 96.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DpiPerSystemLegacyAlgorithm : IDpiAlgorithm
    {
        /// <summary>
        /// These are the GetDeviceCaps indexes for the logical screen size and the physical desktop
        /// size, in pixels.
        /// </summary>
        private enum DeviceCap : int
        {
            HORZRES = 8,
            VERTRES = 10,
            DESKTOPVERTRES = 117,
            DESKTOPHORZRES = 118
        }

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        public SizeF GetDpiScalingFactor()
        {
            float horizontal;
            float vertical;

            // A Graphics created for a zero window handle refers to the whole screen, giving both
            // the DPI values and a device context for GetDeviceCaps.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                float vertDpi = g.DpiY;
                float horzDpi = g.DpiX;

                IntPtr desktop = g.GetHdc();

                int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
                int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
                int LogicalScreenWidth = GetDeviceCaps(desktop, (int)DeviceCap.HORZRES);
                int PhysicalScreenWidth = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPHORZRES);

                // The ratio of physical to logical pixels is the scale factor; for example a
                // physical width of 3840 with a logical width of 1920 gives 2.0.
                horizontal = PhysicalScreenWidth / (float) LogicalScreenWidth;
                vertical = PhysicalScreenHeight / (float) LogicalScreenHeight;

                // When the resolutions match, so the ratio is 1 or less, but the reported DPI is
                // above 96, the DPI ratio is used instead; for example a DpiX of 144 gives 1.5.
                if (horzDpi > 96 && horizontal <= 1)
                {
                    horizontal = horzDpi / 96;
                }

                if (vertDpi > 96 && vertical <= 1)
                {
                    vertical = vertDpi / 96;
                }

                // The device context must be released before the Graphics object is disposed at
                // the end of the using block.
                g.ReleaseHdc(desktop);
            }

            return new SizeF
            {
                Width = horizontal,
                Height = vertical
            };
        }
    }
}

namespace Garletor.Platform.UI.Dpi
{
    /// <summary>
    /// Chooses a DPI algorithm from the OS version reported by the injected IOsDetector.
    /// </summary>
    public class DpiScalingService
    {
        private readonly IOsDetector _osDetector;

        private const int Windows7_Major = 5;
        private const int Windows8_Major = 6;
        private const int Windows81_Minor = 2;

        public DpiScalingService(IOsDetector osDetector)
        {
            _osDetector = osDetector;
        }

        public IDpiAlgorithm GetBestAlgorithm()
        {
            int majorVersion = _osDetector.MajorVersion;
            int minorVersion = _osDetector.MinorVersion;
                             
            // Because && binds tighter than ||, this means major 5, or major 6 with any minor
            // except 2. For example, 6.1 gets the legacy algorithm, while 6.2 and major 10 get
            // DpiPerSystemAlgorithm whatever their minor number.
            if (majorVersion == Windows7_Major ||
                majorVersion == Windows8_Major && minorVersion != Windows81_Minor)
            {
                return new DpiPerSystemLegacyAlgorithm();
            }

            return new DpiPerSystemAlgorithm();
        }
    }
}

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Version pair used by DpiScalingService to choose an algorithm; OsWindowsDetector sets the
    /// minor version to the ReleaseID when the major version is 10.
    /// </summary>
    public interface IOsDetector
    {
        int MajorVersion { get; }
        int MinorVersion { get; }
    }
}

namespace Garletor.Platform.UI.Wizard.Framework
{
    /// <summary>
    /// Provides an owner window for dialogs as a disposable Win32 window, with WpfOwnerAdapter
    /// building it from a WPF window.
    /// </summary>
    internal interface IOwnerAdapter
    {
        IDisposableWin32Window Get();
    }
}
