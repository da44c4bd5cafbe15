/*
 * A wizard page that shows a welcome screen: an image next to a panel holding title, message and
 * processing labels. Layout and default texts all come from the designer resources. The public
 * properties forward straight to the label Text and picture box Image. The unnamed label1 has no
 * accessor, so its text is set only by resources. The page never allows finishing.
 */
namespace Garletor.Desktop.Common {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;
    using Garletor.Core.Globalization;
    
    /// <summary>
    /// A welcome page for Wizards
    /// </summary>
    public class WizardWelcomePage : WizardPage {
        private Panel _rightPanel;
        
        private Label _titleLabel;
        
        private Label _messageLabel;
        
        private PictureBox _pictureBox;
        
        private Label label1;
        
        private Label _processingLabel;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        public WizardWelcomePage(Wizard wizard) : 
                this(wizard, null) {
        }
        
        public WizardWelcomePage(Wizard wizard, WizardPage nextPage) : 
                this() {
            // Goes through the Wizard property because the base's _wizard field is private.
            this.Wizard = wizard;
            // Uses the virtual NextPage setter, matching the base constructor.
            NextPage = nextPage;
        }
        
        /// <summary>
        /// Required constructor
        /// </summary>
        public WizardWelcomePage() {
            // Used by the designer; Wizard and NextPage stay unset until assigned.
            InitializeComponent();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposes only this class's own container, then lets the base dispose its own.
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardWelcomePage));
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._rightPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this._messageLabel = new System.Windows.Forms.Label();
            this._titleLabel = new System.Windows.Forms.Label();
            this._processingLabel = new System.Windows.Forms.Label();
            this._rightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pictureBox
            // 
            this._pictureBox.AccessibleDescription = resources.GetString("_pictureBox.AccessibleDescription");
            this._pictureBox.AccessibleName = resources.GetString("_pictureBox.AccessibleName");
            this._pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_pictureBox.Anchor")));
            this._pictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_pictureBox.BackgroundImage")));
            this._pictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_pictureBox.Dock")));
            this._pictureBox.Enabled = ((bool)(resources.GetObject("_pictureBox.Enabled")));
            this._pictureBox.Font = ((System.Drawing.Font)(resources.GetObject("_pictureBox.Font")));
            this._pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_pictureBox.Image")));
            this._pictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_pictureBox.ImeMode")));
            this._pictureBox.Location = ((System.Drawing.Point)(resources.GetObject("_pictureBox.Location")));
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_pictureBox.RightToLeft")));
            this._pictureBox.Size = ((System.Drawing.Size)(resources.GetObject("_pictureBox.Size")));
            this._pictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("_pictureBox.SizeMode")));
            this._pictureBox.TabIndex = ((int)(resources.GetObject("_pictureBox.TabIndex")));
            this._pictureBox.TabStop = false;
            this._pictureBox.Text = resources.GetString("_pictureBox.Text");
            this._pictureBox.Visible = ((bool)(resources.GetObject("_pictureBox.Visible")));
            // 
            // _rightPanel
            // 
            this._rightPanel.AccessibleDescription = resources.GetString("_rightPanel.AccessibleDescription");
            this._rightPanel.AccessibleName = resources.GetString("_rightPanel.AccessibleName");
            this._rightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_rightPanel.Anchor")));
            this._rightPanel.AutoScroll = ((bool)(resources.GetObject("_rightPanel.AutoScroll")));
            this._rightPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_rightPanel.AutoScrollMargin")));
            this._rightPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_rightPanel.AutoScrollMinSize")));
            this._rightPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_rightPanel.BackgroundImage")));
            this._rightPanel.Controls.Add(this._processingLabel);
            this._rightPanel.Controls.Add(this.label1);
            this._rightPanel.Controls.Add(this._messageLabel);
            this._rightPanel.Controls.Add(this._titleLabel);
            this._rightPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_rightPanel.Dock")));
            this._rightPanel.DockPadding.Left = 6;
            this._rightPanel.DockPadding.Top = 12;
            this._rightPanel.Enabled = ((bool)(resources.GetObject("_rightPanel.Enabled")));
            this._rightPanel.Font = ((System.Drawing.Font)(resources.GetObject("_rightPanel.Font")));
            this._rightPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_rightPanel.ImeMode")));
            this._rightPanel.Location = ((System.Drawing.Point)(resources.GetObject("_rightPanel.Location")));
            this._rightPanel.Name = "_rightPanel";
            this._rightPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_rightPanel.RightToLeft")));
            this._rightPanel.Size = ((System.Drawing.Size)(resources.GetObject("_rightPanel.Size")));
            this._rightPanel.TabIndex = ((int)(resources.GetObject("_rightPanel.TabIndex")));
            this._rightPanel.Text = resources.GetString("_rightPanel.Text");
            this._rightPanel.Visible = ((bool)(resources.GetObject("_rightPanel.Visible")));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // _messageLabel
            // 
            this._messageLabel.AccessibleDescription = resources.GetString("_messageLabel.AccessibleDescription");
            this._messageLabel.AccessibleName = resources.GetString("_messageLabel.AccessibleName");
            this._messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_messageLabel.Anchor")));
            this._messageLabel.AutoSize = ((bool)(resources.GetObject("_messageLabel.AutoSize")));
            this._messageLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_messageLabel.Dock")));
            this._messageLabel.Enabled = ((bool)(resources.GetObject("_messageLabel.Enabled")));
            this._messageLabel.Font = ((System.Drawing.Font)(resources.GetObject("_messageLabel.Font")));
            this._messageLabel.Image = ((System.Drawing.Image)(resources.GetObject("_messageLabel.Image")));
            this._messageLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_messageLabel.ImageAlign")));
            this._messageLabel.ImageIndex = ((int)(resources.GetObject("_messageLabel.ImageIndex")));
            this._messageLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_messageLabel.ImeMode")));
            this._messageLabel.Location = ((System.Drawing.Point)(resources.GetObject("_messageLabel.Location")));
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_messageLabel.RightToLeft")));
            this._messageLabel.Size = ((System.Drawing.Size)(resources.GetObject("_messageLabel.Size")));
            this._messageLabel.TabIndex = ((int)(resources.GetObject("_messageLabel.TabIndex")));
            this._messageLabel.Text = resources.GetString("_messageLabel.Text");
            this._messageLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_messageLabel.TextAlign")));
            this._messageLabel.Visible = ((bool)(resources.GetObject("_messageLabel.Visible")));
            // 
            // _titleLabel
            // 
            this._titleLabel.AccessibleDescription = resources.GetString("_titleLabel.AccessibleDescription");
            this._titleLabel.AccessibleName = resources.GetString("_titleLabel.AccessibleName");
            this._titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_titleLabel.Anchor")));
            this._titleLabel.AutoSize = ((bool)(resources.GetObject("_titleLabel.AutoSize")));
            this._titleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_titleLabel.Dock")));
            this._titleLabel.Enabled = ((bool)(resources.GetObject("_titleLabel.Enabled")));
            this._titleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_titleLabel.Font")));
            this._titleLabel.Image = ((System.Drawing.Image)(resources.GetObject("_titleLabel.Image")));
            this._titleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_titleLabel.ImageAlign")));
            this._titleLabel.ImageIndex = ((int)(resources.GetObject("_titleLabel.ImageIndex")));
            this._titleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_titleLabel.ImeMode")));
            this._titleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_titleLabel.Location")));
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_titleLabel.RightToLeft")));
            this._titleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_titleLabel.Size")));
            this._titleLabel.TabIndex = ((int)(resources.GetObject("_titleLabel.TabIndex")));
            this._titleLabel.Text = resources.GetString("_titleLabel.Text");
            this._titleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_titleLabel.TextAlign")));
            this._titleLabel.Visible = ((bool)(resources.GetObject("_titleLabel.Visible")));
            // 
            // _processingLabel
            // 
            this._processingLabel.AccessibleDescription = resources.GetString("_processingLabel.AccessibleDescription");
            this._processingLabel.AccessibleName = resources.GetString("_processingLabel.AccessibleName");
            this._processingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_processingLabel.Anchor")));
            this._processingLabel.AutoSize = ((bool)(resources.GetObject("_processingLabel.AutoSize")));
            this._processingLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_processingLabel.Dock")));
            this._processingLabel.Enabled = ((bool)(resources.GetObject("_processingLabel.Enabled")));
            this._processingLabel.Font = ((System.Drawing.Font)(resources.GetObject("_processingLabel.Font")));
            this._processingLabel.Image = ((System.Drawing.Image)(resources.GetObject("_processingLabel.Image")));
            this._processingLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_processingLabel.ImageAlign")));
            this._processingLabel.ImageIndex = ((int)(resources.GetObject("_processingLabel.ImageIndex")));
            this._processingLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_processingLabel.ImeMode")));
            this._processingLabel.Location = ((System.Drawing.Point)(resources.GetObject("_processingLabel.Location")));
            this._processingLabel.Name = "_processingLabel";
            this._processingLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_processingLabel.RightToLeft")));
            this._processingLabel.Size = ((System.Drawing.Size)(resources.GetObject("_processingLabel.Size")));
            this._processingLabel.TabIndex = ((int)(resources.GetObject("_processingLabel.TabIndex")));
            this._processingLabel.Text = resources.GetString("_processingLabel.Text");
            this._processingLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_processingLabel.TextAlign")));
            this._processingLabel.Visible = ((bool)(resources.GetObject("_processingLabel.Visible")));
            // 
            // WizardWelcomePage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this._rightPanel);
            this.Controls.Add(this._pictureBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizardWelcomePage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this._rightPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Gets/sets the Welcome message of the page
        /// </summary>
        [Localizable(true)]
        public string WelcomeMessage {
            get {
                return _messageLabel.Text;
            }
            set {
                // This writes only the label text; its size follows the AutoSize value loaded from
                // resources.
                _messageLabel.Text = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the Processing message of the page
        /// </summary>
        [Localizable(true)]
        public string ProcessingMessage {
            get {
                return _processingLabel.Text;
            }
            set {
                // The processing text has its own label, separate from the welcome message.
                _processingLabel.Text = value;
            }
        }
        
        /// <summary>
        /// Gets/sets the title of the page
        /// </summary>
        [Localizable(true)]
        public string Title {
            get {
                return _titleLabel.Text;
            }
            set {
                _titleLabel.Text = value;
            }
        }
        
        /// <summary>
        /// Repeats the base default so that a welcome page cannot finish the wizard; a subclass can
        /// still override it.
        /// </summary>
        public override bool CanFinish() {
            return false;
        }
        
        /// <summary>
        /// Maps to the picture box's Image, not its BackgroundImage, which still comes from
        /// resources.
        /// </summary>
        public Image Image {
            get {
                return _pictureBox.Image;
            }
            set {
                _pictureBox.Image = value;
            }
        }
    }
}
