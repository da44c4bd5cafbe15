/*
 * Shows an error message with an error icon and a collapsible panel of exception details, plus
 * toolbar buttons and two search links. Callers set Message and Exception before the form loads.
 * The Exception setter fills the details tree at once, and OnLoad copies the message into the
 * label and sizes the form. All sizing goes through ShowErrorDetailsCore, which lets the form
 * auto-size around its visible rows and then fixes that size. Saving writes the ExceptionInfo XML
 * report and remembers the chosen folder in the user settings group read in the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class ExceptionDialog : Form
    {
        private const string CommunityUrl = "https://community.example/search?q={0}";
        private const string KnowledgeBaseUrl = "https://support.example/CommunitySearchResults#q={0}";
        /// <summary>
        /// Key under which the last folder used for saving reports is kept in the settings group.
        /// </summary>
        private const string ERRORFILESFOLDER_SETTING = "ExceptionDialog.ErrorFilesFolder";
        
        private string _message;
        private Exception _exception;
        private Garletor.Core.Settings.ISettingsGroup _settings;
        /// <summary>
        /// Requested state of the details panel; the panel itself is only changed through
        /// ShowErrorDetailsCore.
        /// </summary>
        private bool _showErrorDetails = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.PictureBox _pictureBox;
        private System.Windows.Forms.Label _messageLabel;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.ToolStripButton _helpButton;
        private System.Windows.Forms.ToolStripButton _detailsButton;
        private System.Windows.Forms.ToolStripButton _saveButton;
        private System.Windows.Forms.ToolStripButton _emailButton;
        private LineFrame _lineFrame;
        private ExceptionDetailsControl _exceptionDetailsControl;
        private System.Windows.Forms.TableLayoutPanel buttonsLayoutPanel;
        private System.Windows.Forms.Panel _errorDetailsPanel;
        private System.Windows.Forms.TableLayoutPanel _linksLayoutPanel;
        private System.Windows.Forms.LinkLabel _knowledgeBase;
        private System.Windows.Forms.LinkLabel _community;
        /// <summary>
        /// Width cap, in pixels, applied to the message label only while the form auto-sizes, so
        /// long messages wrap instead of widening the form.
        /// </summary>
        private int maxMessageWidth = 600;
        
        public ExceptionDialog()
        {
            InitializeComponent();
            this.Icon = StudioPlatform.Studio.ApplicationIcon;

            // Scale everything up for DPI-aware applications. By default we cannot and don't want to keep
            // all these icons in the various sizes. The default for pre-scaling the size is 16,
            // I have seen graphics of 32 be blown up to 38 or so, but graphics of 16 won't blow up 
            // if 38 is the size.
            int pictureBoxIconSize = DpiAwareUtil.AdjustWidthForCurrentDpi(32);
            int toolStripIconSize = DpiAwareUtil.AdjustWidthForCurrentDpi(16);

            _pictureBox.Image = IconUtil.IconToBitmap(SystemIcons.Error, pictureBoxIconSize, pictureBoxIconSize);
            _helpButton.Image = IconUtil.IconToBitmap(ImageResources.error_help, toolStripIconSize, toolStripIconSize);
            _detailsButton.Image = IconUtil.IconToBitmap(ImageResources.error_details, toolStripIconSize, toolStripIconSize);
            _saveButton.Image = IconUtil.IconToBitmap(ImageResources.error_save, toolStripIconSize, toolStripIconSize);
            _emailButton.Image = IconUtil.IconToBitmap(ImageResources.error_email, toolStripIconSize, toolStripIconSize);
            _toolStrip.Renderer = new CustomToolStripRenderer();

            _settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("ExceptionDialog");

            // Brings the details button text and tooltip in line with the panel's initial
            // visibility from the designer resources.
            UpdateErrorDetailsButton();
        }

        public bool ShowErrorDetails
        {
            get { return _showErrorDetails; }
            set
            {
                // Returning early on an unchanged value keeps the form from being resized when
                // nothing would change.
                if (value == _showErrorDetails)
                {
                    return;
                }
                _showErrorDetails = value;
                ShowErrorDetailsCore(_showErrorDetails);
            }
        }

        private void ShowErrorDetailsCore(bool show)
        {
            // A height of 0 in MaximumSize means no height limit, so only the width is capped
            // during the auto-size pass.
            _messageLabel.MaximumSize = new Size(maxMessageWidth, 0);
            _errorDetailsPanel.Visible = show;
            UpdateErrorDetailsButton();
            
            this.AutoSize = true;
            
            // calculate and save the Form size
            Size formSize = Size;

            // The cap is removed and AutoSize turned off only after the size is captured;
            // restoring that size then keeps the fitted layout while letting the user resize the
            // form.
            _messageLabel.MaximumSize = new Size(0, 0);
            this.AutoSize = false;

            // resize the form to the initial size
            Size = formSize;
        }

        protected override void OnLoad(EventArgs e)
        {
            _messageLabel.Text = _message;

            // Exception must be set before the form loads, because its HelpLink is read here. The
            // help button appears only for a non-empty HelpLink.
            _helpButton.Visible = _exception.HelpLink != null && _exception.HelpLink.Length > 0;
            // Email support is not implemented.
            _emailButton.Visible = false;

            base.OnLoad(e);

            // Both branches first lay out the collapsed form and take that as MinimumSize, so the
            // form cannot shrink below its size without details. When details were requested, the
            // panel is expanded afterwards.
            if (!_showErrorDetails)
            {
                ShowErrorDetailsCore(false);
                this.MinimumSize = new Size(this.Size.Width, this.Size.Height);
            }
            else
            {
                ShowErrorDetailsCore(false);
                this.MinimumSize = new Size(this.Size.Width, this.Size.Height);
                ShowErrorDetailsCore(true);
            }
        }

        private void ToggleErrorDetails()
        {
            ShowErrorDetails = !ShowErrorDetails;
        }

        private void UpdateErrorDetailsButton()
        {
            // Text follows the panel's actual Visible value rather than _showErrorDetails.
            _detailsButton.Text = _errorDetailsPanel.Visible ?
                StringResources.ExceptionDialog_ErrorDetailsButton_Hide :
                StringResources.ExceptionDialog_ErrorDetailsButton_Show;
            _detailsButton.ToolTipText = _errorDetailsPanel.Visible ?
                StringResources.ExceptionDialog_ErrorDetailsButton_Hide_ToolTip :
                StringResources.ExceptionDialog_ErrorDetailsButton_Show_ToolTip;
        }

        public Exception Exception
        {
            get { return _exception; }
            set 
            { 
                _exception = value;
                // The details control builds its tree during this assignment, before the form is
                // shown.
                _exceptionDetailsControl.Exception = _exception;
            }
        }
        
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private void SaveErrorDetails()
        {
            string filename = GetErrorFilename();
            string dir = GetErrorFilesFolder();
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = String.Join("|", new String[] { StringResources.ExceptionDialog_ErrorFilesFilter});
                dlg.InitialDirectory = dir;
                dlg.FileName = Path.Combine(dir, filename);

                // Cancelling leaves the file unwritten and the remembered folder unchanged.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The folder is remembered before writing, so it is kept even if the write
                    // then fails.
                    SaveErrorFilesFolder(Path.GetDirectoryName(dlg.FileName));
                    SaveErrorDetails(dlg.FileName);
                }
            }
        }

        private void SaveErrorDetails(string errorFilePath)
        {
            try
            {
                // The report is written as indented UTF-8 XML; disposing the writer flushes and
                // closes the file.
                using (XmlTextWriter wr = new XmlTextWriter(errorFilePath, System.Text.Encoding.UTF8))
                {
                    wr.Formatting = Formatting.Indented;
                    ExceptionInfo.WriteExceptionInfo(wr, _message, _exception);
                }
            }
            catch (Exception x)
            {
               // Any failure while opening or writing is shown to the user with its full text
               // instead of being passed on.
               MessageBox.Show(this, x.ToString());
            }
        }

        private string GetErrorFilename()
        {
            DateTime dt = DateTime.Now;
            // Uses local time with no zero padding, so 9:05:07 in the morning gives "9h5m7s" in
            // the time part; the month and day are unpadded too.
            return String.Format("sdlerror-{0}{1}{2}-{3}h{4}m{5}s.sdlerror.xml", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        }

        private string GetErrorFilesFolder()
        {
            // Falls back to the user's temp folder when no folder has been saved yet.
            return (string)_settings.GetSetting<string>(ERRORFILESFOLDER_SETTING, Path.GetTempPath());
        }

        private void SaveErrorFilesFolder(string folder)
        {
            _settings.GetSetting<string>(ERRORFILESFOLDER_SETTING).Value = folder;
        }

        private void _helpButton_Click(object sender, EventArgs e)
        {
            // UseShellExecute hands the HelpLink to the shell, so a web address opens in its
            // default handler. This runs only when OnLoad made the button visible.
            ProcessStartInfo info = new ProcessStartInfo(_exception.HelpLink);
            info.UseShellExecute = true;
            Process.Start(info);
        }

        private void _detailsButton_Click(object sender, EventArgs e)
        {
            ToggleErrorDetails();
        }

        private void _saveButton_Click(object sender, EventArgs e)
        {
            SaveErrorDetails();
        }

        private void _emailButton_Click(object sender, EventArgs e)
        {
            // Saves to the remembered folder without asking, then reports that sending is not
            // implemented; OnLoad hides this button.
            string errorFilePath = Path.Combine(GetErrorFilesFolder(), GetErrorFilename());
            SaveErrorDetails(errorFilePath);

            MessageBox.Show(StringResources.Exception_NotImplementedYet);
        }

        class CustomToolStripRenderer : ToolStripSystemRenderer
        {
            public CustomToolStripRenderer()
            {
            }
            /// <summary>
            /// Leaving this override empty stops the system renderer from drawing the toolstrip's
            /// border.
            /// </summary>
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
            }
        }

        private void _community_actionClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string message = SplitMessage();
            // EscapeDataString percent-encodes spaces and other reserved characters so the
            // shortened message fits into the query placeholder.
            Process.Start(string.Format(CommunityUrl, Uri.EscapeDataString(message)));
        }

        private void _knowledgeBase_actionClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string message = SplitMessage();
            Process.Start(string.Format(KnowledgeBaseUrl, Uri.EscapeDataString(message)));
        }

        /// <summary>
        /// Builds the search text from Message by removing every brace group such as "{0}",
        /// splitting the rest on single spaces and rejoining the first 16 pieces. For "Cannot open
        /// {0} now", removal leaves "Cannot open  now", which splits into "Cannot", "open", "",
        /// "now" and rejoins with the double space kept. Message must be non-null here.
        /// </summary>
        string SplitMessage()
        {
            Regex regex = new Regex("{([^}]+)}");

            string[] parts = regex.Replace(_message, "").Split(' ');
            var partList = parts.Take(16).ToList();

            return string.Join(" ", partList.ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most layout, text and size values come from the form's resources via ApplyResources. The
        /// OK button is both AcceptButton and CancelButton, so Enter and Esc both close the form
        /// with OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionDialog));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._errorDetailsPanel = new System.Windows.Forms.Panel();
            this._exceptionDetailsControl = new ExceptionDetailsControl();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._messageLabel = new System.Windows.Forms.Label();
            this._lineFrame = new LineFrame();
            this.buttonsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._linksLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._knowledgeBase = new System.Windows.Forms.LinkLabel();
            this._community = new System.Windows.Forms.LinkLabel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._helpButton = new System.Windows.Forms.ToolStripButton();
            this._detailsButton = new System.Windows.Forms.ToolStripButton();
            this._saveButton = new System.Windows.Forms.ToolStripButton();
            this._emailButton = new System.Windows.Forms.ToolStripButton();
            this._okButton = new System.Windows.Forms.Button();
            this._tableLayoutPanel.SuspendLayout();
            this._errorDetailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.buttonsLayoutPanel.SuspendLayout();
            this._linksLayoutPanel.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._errorDetailsPanel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._messageLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._lineFrame, 0, 2);
            this._tableLayoutPanel.Controls.Add(this.buttonsLayoutPanel, 0, 3);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _errorDetailsPanel
            // 
            resources.ApplyResources(this._errorDetailsPanel, "_errorDetailsPanel");
            this._tableLayoutPanel.SetColumnSpan(this._errorDetailsPanel, 2);
            this._errorDetailsPanel.Controls.Add(this._exceptionDetailsControl);
            this._errorDetailsPanel.Name = "_errorDetailsPanel";
            // 
            // _exceptionDetailsControl
            // 
            resources.ApplyResources(this._exceptionDetailsControl, "_exceptionDetailsControl");
            this._exceptionDetailsControl.Exception = null;
            this._exceptionDetailsControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            this._exceptionDetailsControl.Name = "_exceptionDetailsControl";
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;
            // 
            // _messageLabel
            // 
            resources.ApplyResources(this._messageLabel, "_messageLabel");
            this._messageLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            this._messageLabel.Name = "_messageLabel";
            // 
            // _lineFrame
            // 
            resources.ApplyResources(this._lineFrame, "_lineFrame");
            this._lineFrame.BackColor = System.Drawing.Color.White;
            this._tableLayoutPanel.SetColumnSpan(this._lineFrame, 2);
            this._lineFrame.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this._lineFrame.Name = "_lineFrame";
            // 
            // buttonsLayoutPanel
            // 
            resources.ApplyResources(this.buttonsLayoutPanel, "buttonsLayoutPanel");
            this._tableLayoutPanel.SetColumnSpan(this.buttonsLayoutPanel, 2);
            this.buttonsLayoutPanel.Controls.Add(this._linksLayoutPanel, 0, 0);
            this.buttonsLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
            this.buttonsLayoutPanel.Controls.Add(this._okButton, 2, 0);
            this.buttonsLayoutPanel.Name = "buttonsLayoutPanel";
            // 
            // _linksLayoutPanel
            // 
            resources.ApplyResources(this._linksLayoutPanel, "_linksLayoutPanel");
            this._linksLayoutPanel.Controls.Add(this._knowledgeBase, 0, 0);
            this._linksLayoutPanel.Controls.Add(this._community, 1, 0);
            this._linksLayoutPanel.Name = "_linksLayoutPanel";
            // 
            // _knowledgeBase
            // 
            resources.ApplyResources(this._knowledgeBase, "_knowledgeBase");
            this._knowledgeBase.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._knowledgeBase.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(214)))));
            this._knowledgeBase.Name = "_knowledgeBase";
            this._knowledgeBase.TabStop = true;
            this._knowledgeBase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._knowledgeBase_actionClick);
            // 
            // _community
            // 
            resources.ApplyResources(this._community, "_community");
            this._community.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._community.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(214)))));
            this._community.Name = "_community";
            this._community.TabStop = true;
            this._community.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._community_actionClick);
            // 
            // _toolStrip
            // 
            resources.ApplyResources(this._toolStrip, "_toolStrip");
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._helpButton,
            this._detailsButton,
            this._saveButton,
            this._emailButton});
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // _helpButton
            // 
            this._helpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this._helpButton, "_helpButton");
            this._helpButton.Name = "_helpButton";
            this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
            // 
            // _detailsButton
            // 
            this._detailsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this._detailsButton, "_detailsButton");
            this._detailsButton.Name = "_detailsButton";
            this._detailsButton.Click += new System.EventHandler(this._detailsButton_Click);
            // 
            // _saveButton
            // 
            this._saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this._saveButton, "_saveButton");
            this._saveButton.Name = "_saveButton";
            this._saveButton.Click += new System.EventHandler(this._saveButton_Click);
            // 
            // _emailButton
            // 
            this._emailButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this._emailButton, "_emailButton");
            this._emailButton.Margin = new System.Windows.Forms.Padding(0);
            this._emailButton.Name = "_emailButton";
            this._emailButton.Click += new System.EventHandler(this._emailButton_Click);
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            this._okButton.Name = "_okButton";
            this._okButton.UseVisualStyleBackColor = true;
            // 
            // ExceptionDialog
            // 
            this.AcceptButton = this._okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._okButton;
            this.Controls.Add(this._tableLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionDialog";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._errorDetailsPanel.ResumeLayout(false);
            this._errorDetailsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.buttonsLayoutPanel.ResumeLayout(false);
            this.buttonsLayoutPanel.PerformLayout();
            this._linksLayoutPanel.ResumeLayout(false);
            this._linksLayoutPanel.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
