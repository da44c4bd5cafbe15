/*
 * Form that shows HTML in a WebBrowser through an HtmlDriver and offers two optional check boxes,
 * live refresh and pin on top. Both boxes are hidden and checked at construction, and the Show
 * properties reveal them. The public PinOnTop and LiveRefresh setters update the field and then
 * the box. The boxes' CheckedChanged handlers write user clicks back through the same private
 * setters, so field and box stay in step.
 */
namespace Garletor.MultiTerm.Client.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Garletor.MultiTerm.Client.UI.Viewer;
    using Garletor.MultiTerm.Core.Resources;

    /// <summary>
    /// Window that previews HTML content.
    /// </summary>
    public class HtmlWindowForm : Form
    {
        private readonly HtmlDriver	_Driver = new HtmlDriver();

        private bool	_ShowPinOnTop;
        private bool	_ShowLiveRefresh;

        /// <summary>
        /// Both start true to match the boxes, which the constructor checks.
        /// </summary>
        private bool	_PinOnTop		= true;
        private bool	_LiveRefresh	= true;

        private string	_CurrentHtml	= "";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private WebBrowser webBrowser1;
        private CheckBox chkLiveRefresh;
        private CheckBox chkPinOnTop;

        public bool ShowPinOnTop {
            get { return this._ShowPinOnTop; }
            set { 
                this._ShowPinOnTop = value; 
                this.chkPinOnTop.Visible = this._ShowPinOnTop;
            }
        }

        public bool ShowLiveRefresh {
            get { return this._ShowLiveRefresh; }
            set { 
                this._ShowLiveRefresh = value; 
                this.chkLiveRefresh.Visible = this._ShowLiveRefresh;
            }
        }

        public bool PinOnTop
        {
            get
            {
                return _PinOnTop;
            }
            set
            {
                // Setting Checked afterwards raises CheckedChanged only when the value differs.
                // The handler then calls SetPinOnTop with the same value, so the result does not
                // change.
                SetPinOnTop(value);
                chkPinOnTop.Checked = this._PinOnTop;
            }
        }

        private void SetPinOnTop(bool val)
        {
            _PinOnTop = val;
            // Pinning is done through TopMost, so the window stays above windows that are not
            // topmost.
            this.TopMost = this._PinOnTop;
        }

        public bool LiveRefresh
        {
            get
            {
                return _LiveRefresh;
            }
            set
            {
                SetLiveRefresh(value);
                chkLiveRefresh.Checked = this._LiveRefresh;
            }
        }
        #region Constructor / Destructor

        public HtmlWindowForm() {
            this.Text = ResourceLibrary.GetString("Preview");
            // Must run before the lines below, because the browser and check box fields are null
            // until InitializeComponent creates them.
            this.InitializeComponent();
            this._Driver.SetBrowser(this.webBrowser1);
            this.chkPinOnTop.Visible  = false;
            this.chkLiveRefresh.Visible = false;
            // The designer leaves both boxes unchecked, so checking them here raises
            // CheckedChanged, which sets TopMost; a new form therefore starts pinned on top.
            this.chkPinOnTop.Checked = true;
            this.chkLiveRefresh.Checked = true;
        }
        #endregion

        #region Other Methods
        private void SetLiveRefresh(bool val) {
            this._LiveRefresh = val;
        }
        #endregion Other Methods

        #region IHTMLWindow Members
        public void SetTitle(string title)
        {
            this.Text = title;
        }

        public void Redraw()
        {
            // On a form that has already been disposed, making it visible throws, so calling this
            // also tests whether the window still exists.
            this.Visible = true;
        }

        public void ShowHtml(string html) {
            this._CurrentHtml = html;
            // The HTML goes to the driver that the constructor bound to webBrowser1.
            this._Driver.SetHtml(html);
        }
        #endregion IHTMLWindow Members
        #region Events
        private void chkLiveRefresh_CheckedChanged(object sender, System.EventArgs e)
        {
            SetLiveRefresh(this.chkLiveRefresh.Checked);
        }
        
        private void chkPinOnTop_CheckedChanged(Object sender, EventArgs e) {
            SetPinOnTop(this.chkPinOnTop.Checked);
        }
        #endregion Events

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components holds designer-created parts that are not controls and may be null;
                // base.Dispose handles the child controls.
                if (this.components != null) 
                {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlWindowForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.chkLiveRefresh = new System.Windows.Forms.CheckBox();
            this.chkPinOnTop = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.webBrowser1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkLiveRefresh, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkPinOnTop, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(394, 383);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = true;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(3, 3);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(388, 331);
            this.webBrowser1.TabIndex = 3;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // chkLiveRefresh
            // 
            this.chkLiveRefresh.AutoSize = true;
            this.chkLiveRefresh.Location = new System.Drawing.Point(3, 340);
            this.chkLiveRefresh.Name = "chkLiveRefresh";
            this.chkLiveRefresh.Size = new System.Drawing.Size(82, 17);
            this.chkLiveRefresh.TabIndex = 2;
            this.chkLiveRefresh.Text = "&Live update";
            this.chkLiveRefresh.UseVisualStyleBackColor = true;
            this.chkLiveRefresh.CheckedChanged += new System.EventHandler(this.chkLiveRefresh_CheckedChanged);
            // 
            // chkPinOnTop
            // 
            this.chkPinOnTop.AutoSize = true;
            this.chkPinOnTop.Location = new System.Drawing.Point(3, 363);
            this.chkPinOnTop.Name = "chkPinOnTop";
            this.chkPinOnTop.Size = new System.Drawing.Size(113, 17);
            this.chkPinOnTop.TabIndex = 4;
            this.chkPinOnTop.Text = "&Pin window on top";
            this.chkPinOnTop.UseVisualStyleBackColor = true;
            this.chkPinOnTop.CheckedChanged += new System.EventHandler(this.chkPinOnTop_CheckedChanged);
            // 
            // HtmlWindowForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 383);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HtmlWindowForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
