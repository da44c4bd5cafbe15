using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.Versioning;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    public class AboutDialog: Form, IAboutDialog, IDialog
    {
        /// <summary>
        /// These are bare file names; each Get...FilePath method joins one to the folder of the
        /// executing assembly, so the readme files must sit next to that assembly.
        /// </summary>
        private const string LGPLFileName = "ThirdPartyLicenseReadme.txt";
        private const string GPLFileName = "GPLReadme.txt";
        private const string ApacheLicenseFileName = "ApacheLicenseReadme.txt";
        private const string SafeNetLicenseFileName = "SafeNetLicenseReadme.txt";

        private Button _okButton;
        private Label _lgplLicenseInfoLabel;
        private LinkLabel _lgplLicenseLink;
        private Panel panel1;
        private PictureBox _leftPicture;
        private Label _productLabel;
        private Label _copyrightLabel;
        private TextBox _licenceTextBox;
        private TableLayoutPanel _tableLayoutPanel;
        private LinkLabel _apacheLicenseLink;
        private LinkLabel _gplLicenseLink;
        private TableLayoutPanel _thirdPartyLicenseTableLayoutPanel;
        private LinkLabel _safeNetLicenseLink;
        private Label _messageLabel;
        private System.ComponentModel.Container components;

        #region Constructor and Initialisation

        public AboutDialog()
        {
            // Double buffering, with all painting done in WM_PAINT, reduces flicker from the
            // custom background drawn in OnPaintBackground.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
            // Init must follow InitializeComponent because it writes into labels that
            // InitializeComponent creates; in the reverse order those label fields would still be
            // null.
            Init();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table with the picture spanning four rows in column 0, the text panel and the
        /// licence row each spanning two columns, and OK at column 2, row 3. OK is both
        /// AcceptButton and CancelButton, so Enter and Esc both close the dialog with
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this._okButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this._licenceTextBox = new System.Windows.Forms.TextBox();
            this._productLabel = new System.Windows.Forms.Label();
            this._copyrightLabel = new System.Windows.Forms.Label();
            this._leftPicture = new System.Windows.Forms.PictureBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._thirdPartyLicenseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._lgplLicenseInfoLabel = new System.Windows.Forms.Label();
            this._apacheLicenseLink = new System.Windows.Forms.LinkLabel();
            this._lgplLicenseLink = new System.Windows.Forms.LinkLabel();
            this._gplLicenseLink = new System.Windows.Forms.LinkLabel();
            this._safeNetLicenseLink = new System.Windows.Forms.LinkLabel();
            this._messageLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._leftPicture)).BeginInit();
            this._tableLayoutPanel.SuspendLayout();
            this._thirdPartyLicenseTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Name = "_okButton";
            // 
            // panel1
            // 
            this._tableLayoutPanel.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this._licenceTextBox);
            this.panel1.Controls.Add(this._productLabel);
            this.panel1.Controls.Add(this._copyrightLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // _licenceTextBox
            // 
            this._licenceTextBox.BackColor = System.Drawing.Color.White;
            this._licenceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this._licenceTextBox, "_licenceTextBox");
            this._licenceTextBox.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this._licenceTextBox.Name = "_licenceTextBox";
            this._licenceTextBox.ReadOnly = true;
            // 
            // _productLabel
            // 
            resources.ApplyResources(this._productLabel, "_productLabel");
            this._productLabel.BackColor = System.Drawing.Color.Transparent;
            this._productLabel.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this._productLabel.Name = "_productLabel";
            // 
            // _copyrightLabel
            // 
            resources.ApplyResources(this._copyrightLabel, "_copyrightLabel");
            this._copyrightLabel.BackColor = System.Drawing.Color.Transparent;
            this._copyrightLabel.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this._copyrightLabel.Name = "_copyrightLabel";
            // 
            // _leftPicture
            // 
            this._leftPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this._leftPicture, "_leftPicture");
            this._leftPicture.Name = "_leftPicture";
            this._tableLayoutPanel.SetRowSpan(this._leftPicture, 4);
            this._leftPicture.TabStop = false;
            this._leftPicture.Click += new System.EventHandler(this._leftPicture_Click);
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._okButton, 2, 3);
            this._tableLayoutPanel.Controls.Add(this.panel1, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._thirdPartyLicenseTableLayoutPanel, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._messageLabel, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._leftPicture, 0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _thirdPartyLicenseTableLayoutPanel
            // 
            resources.ApplyResources(this._thirdPartyLicenseTableLayoutPanel, "_thirdPartyLicenseTableLayoutPanel");
            this._tableLayoutPanel.SetColumnSpan(this._thirdPartyLicenseTableLayoutPanel, 2);
            this._thirdPartyLicenseTableLayoutPanel.Controls.Add(this._lgplLicenseInfoLabel, 0, 0);
            this._thirdPartyLicenseTableLayoutPanel.Controls.Add(this._apacheLicenseLink, 2, 1);
            this._thirdPartyLicenseTableLayoutPanel.Controls.Add(this._lgplLicenseLink, 0, 1);
            this._thirdPartyLicenseTableLayoutPanel.Controls.Add(this._gplLicenseLink, 1, 1);
            this._thirdPartyLicenseTableLayoutPanel.Controls.Add(this._safeNetLicenseLink, 3, 1);
            this._thirdPartyLicenseTableLayoutPanel.Name = "_thirdPartyLicenseTableLayoutPanel";
            // 
            // _lgplLicenseInfoLabel
            // 
            resources.ApplyResources(this._lgplLicenseInfoLabel, "_lgplLicenseInfoLabel");
            this._thirdPartyLicenseTableLayoutPanel.SetColumnSpan(this._lgplLicenseInfoLabel, 4);
            this._lgplLicenseInfoLabel.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this._lgplLicenseInfoLabel.Name = "_lgplLicenseInfoLabel";
            // 
            // _apacheLicenseLink
            // 
            resources.ApplyResources(this._apacheLicenseLink, "_apacheLicenseLink");
            this._apacheLicenseLink.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this._apacheLicenseLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._apacheLicenseLink.LinkColor = System.Drawing.Color.FromArgb(0, 150, 214);
            this._apacheLicenseLink.Name = "_apacheLicenseLink";
            this._apacheLicenseLink.TabStop = true;
            this._apacheLicenseLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._apacheLicenseLink_LinkClicked);
            // 
            // _lgplLicenseLink
            // 
            resources.ApplyResources(this._lgplLicenseLink, "_lgplLicenseLink");
            this._lgplLicenseLink.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this._lgplLicenseLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._lgplLicenseLink.LinkColor = System.Drawing.Color.FromArgb(0, 150, 214);
            this._lgplLicenseLink.Name = "_lgplLicenseLink";
            this._lgplLicenseLink.TabStop = true;
            this._lgplLicenseLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lgplLicenseLink_LinkClicked);
            // 
            // _gplLicenseLink
            // 
            resources.ApplyResources(this._gplLicenseLink, "_gplLicenseLink");
            this._gplLicenseLink.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this._gplLicenseLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._gplLicenseLink.LinkColor = System.Drawing.Color.FromArgb(0, 150, 214);
            this._gplLicenseLink.Name = "_gplLicenseLink";
            this._gplLicenseLink.TabStop = true;
            this._gplLicenseLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._gplLicenseLink_LinkClicked);
            // 
            // _safeNetLicenseLink
            // 
            resources.ApplyResources(this._safeNetLicenseLink, "_safeNetLicenseLink");
            this._safeNetLicenseLink.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this._safeNetLicenseLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._safeNetLicenseLink.LinkColor = System.Drawing.Color.FromArgb(0, 150, 214);
            this._safeNetLicenseLink.Name = "_safeNetLicenseLink";
            this._safeNetLicenseLink.TabStop = true;
            this._safeNetLicenseLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._safeNetLicenseLink_LinkClicked);
            // 
            // _messageLabel
            // 
            this._tableLayoutPanel.SetColumnSpan(this._messageLabel, 2);
            resources.ApplyResources(this._messageLabel, "_messageLabel");
            this._messageLabel.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this._messageLabel.Name = "_messageLabel";
            // 
            // AboutDialog
            // 
            this.AcceptButton = this._okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._okButton;
            this.Controls.Add(this._tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.Shown += new System.EventHandler(this.AboutDialog_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._leftPicture)).EndInit();
            this._tableLayoutPanel.ResumeLayout(false);
            this._thirdPartyLicenseTableLayoutPanel.ResumeLayout(false);
            this._thirdPartyLicenseTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void Init()
        {
            string version = Versions.GetBuildVersion();
            string productDescription = Versions.ProductDescription;

            // The resource pattern takes the product description as argument 0 and the build
            // version as argument 1.
            _productLabel.Text = string.Format(StringResources.AboutDialog_ProductAndVersion, productDescription, version);
            _copyrightLabel.Text = Versions.Copyright;
            this.Text = string.Format(StringResources.AboutDialog_AboutApplicationX, Application.ProductName);
            
            // The row is hidden by default, and AboutDialog_Shown tests this visibility, so the
            // licence file checks run only if a caller turns the row on before showing the dialog.
            this.ShowThirdPartyLicenseBox = false;

        }

        private void _leftPicture_Click(object sender, System.EventArgs e)
        {
            // UseShellExecute makes the shell open the web address in the default browser instead
            // of trying to run it as an executable.
            var ps = new ProcessStartInfo("http://www.vendor.example")
            {
                UseShellExecute = true,
            };
            Process.Start(ps);
        }

        /// <summary>
        /// The base background painting is not called; both gradient colours are the same, so the
        /// diagonal gradient fills the client area with one solid colour.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            AppearanceData appData = new AppearanceData();
            appData.BackColor = Office2013ColorTable.Colors.DockAreaGradientLight;
            appData.BackColor2 = Office2013ColorTable.Colors.DockAreaGradientLight;
            appData.BackGradientStyle = GradientStyle.ForwardDiagonal;
            
            DrawUtility.DrawBackColor(this, e.Graphics, ref appData, this.ClientRectangle, e.ClipRectangle, true);
        }
        #endregion

        #region Event Handlers


        private string GetLGPLFilePath()
        {
            // Returns null when the assembly has no location, which the click and Shown handlers
            // treat as no file through their IsNullOrEmpty checks.
            Assembly assembly = Assembly.GetExecutingAssembly();
            if (assembly != null && assembly.Location != null)
            {
                string folder = Path.GetDirectoryName(assembly.Location);
                return Path.Combine(folder, LGPLFileName);
            }

            return null;
        }

        private string GetGPLFilePath()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            if (assembly != null && assembly.Location != null)
            {
                string folder = Path.GetDirectoryName(assembly.Location);
                return Path.Combine(folder, GPLFileName);
            }

            return null;
        }

        private string GetApacheLicenseFilePath()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            if (assembly != null && assembly.Location != null)
            {
                string folder = Path.GetDirectoryName(assembly.Location);
                return Path.Combine(folder, ApacheLicenseFileName);
            }

            return null;
        }

        private string GetSafeNetLicenseFilePath()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            if (assembly != null && assembly.Location != null)
            {
                string folder = Path.GetDirectoryName(assembly.Location);
                return Path.Combine(folder, SafeNetLicenseFileName);
            }

            return null;
        }

        #endregion

        #region IAboutDialog Members

        /// <summary>
        /// Maps directly onto the licence row's visibility; changing it after the dialog is shown
        /// does not re-run the file checks in AboutDialog_Shown.
        /// </summary>
        public bool ShowThirdPartyLicenseBox
        {
            get
            {
                return _thirdPartyLicenseTableLayoutPanel.Visible;
            }
            set
            {
                _thirdPartyLicenseTableLayoutPanel.Visible = value;
            }
        }

        public Image AboutImage
        {
            get { return _leftPicture.Image; }
            set 
            {
                if (AboutImage != null)
                {
                    _leftPicture.Image = value;
                }
            }
        }
        #endregion

        #region IDialog Members

        public bool IsVisible
        {
            get { return this.Visible; }
        }

        public IWin32Window NativeWindow
        {
            get { return this; }
        }

        /// <summary>
        /// The explicit IDialog members forward to the Form's own ShowDialog, Size and
        /// FormBorderStyle, so callers that hold only the interface still drive the real form.
        /// </summary>
        System.Windows.Forms.DialogResult IDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        Size IDialog.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        FormBorderStyle IDialog.FormBorderStyle
        {
            get { return FormBorderStyle; }
            set { FormBorderStyle = value;  }
        }

        #endregion



        #region Control Handlers
        /// <summary>
        /// A disabled LinkLabel takes no mouse clicks, so this handler is reached only for a link
        /// whose file existed when the dialog was shown.
        /// </summary>
        private void _gplLicenseLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = GetGPLFilePath();
            if (!String.IsNullOrEmpty(path))
            {
                Process.Start(path);
            }
        }

        private void _apacheLicenseLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = GetApacheLicenseFilePath();
            if (!String.IsNullOrEmpty(path))
            {
                Process.Start(path);
            }
        }

        private void _safeNetLicenseLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = GetSafeNetLicenseFilePath();
            if (!String.IsNullOrEmpty(path))
            {
                Process.Start(path);
            }
        }

        private void _lgplLicenseLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = GetLGPLFilePath();
            if (!String.IsNullOrEmpty(path))
            {
                Process.Start(path);
            }
        }
        #endregion

        /// <summary>
        /// Shown fires once, on first display. Each missing readme, or a null path, leaves its own
        /// link disabled and drawn in DisabledLinkColor while the other links stay usable.
        /// </summary>
        private void AboutDialog_Shown(object sender, EventArgs e)
        {
            if (_thirdPartyLicenseTableLayoutPanel.Visible)
            {
                string lgplPath = GetLGPLFilePath();
                _lgplLicenseLink.Enabled = !String.IsNullOrEmpty(lgplPath) && File.Exists(lgplPath);

                string gplPath = GetGPLFilePath();
                _gplLicenseLink.Enabled = !String.IsNullOrEmpty(gplPath) && File.Exists(gplPath);

                string apacheLicensePath = GetApacheLicenseFilePath();
                _apacheLicenseLink.Enabled = !String.IsNullOrEmpty(apacheLicensePath) && File.Exists(apacheLicensePath);

                string safeNetPath = GetSafeNetLicenseFilePath();
                _safeNetLicenseLink.Enabled = !String.IsNullOrEmpty(safeNetPath) && File.Exists(safeNetPath);
            }
        }
    }
}
