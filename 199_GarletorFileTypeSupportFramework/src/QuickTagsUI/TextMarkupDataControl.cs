/*
 * Windows Forms control with two text boxes for the start and end text of a markup item.
 * Standalone mode relabels the first box and hides the end row. ValidateInput then requires only
 * the start text. Sizes, positions and initial captions are loaded from the control's resources in
 * InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
    public class TextMarkupDataControl : UserControl
    {
        private bool _standalone;
        private IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label _endTextLabel;
        private TextBox _startTextBox;
        private TextBox _endTextBox;

        #region Constructor
        public TextMarkupDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Configures the start and end text if standalone
        /// </summary>
        public bool Standalone
        {
            get
            {
                return _standalone;
            }

            // Switching the flag does not clear the end box; its text stays but is hidden and not
            // validated while standalone.
            set
            {
                _standalone = value;

                label1.Text = _standalone ? StringResources.TextPropertiesControl_Text : StringResources.TextPropertiesControl_StartText;
                _endTextLabel.Visible = _endTextBox.Visible = !_standalone;
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Gets or sets the content of the start text box
        /// </summary>
        public string StartText
        {
            get
            {
                return _startTextBox.Text;
            }

            set
            {
                _startTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the content of the end text box
        /// </summary>
        public string EndText
        {
            get
            {
                return _endTextBox.Text;
            }

            set
            {
                _endTextBox.Text = value;
            }
        }

        /// <summary>
        /// Validates the input
        /// </summary>
        public bool ValidateInput(bool showMessage)
        {
            // Start text is checked first, so at most one message appears per call. With
            // showMessage false the check is silent and only the result is returned. For example,
            // standalone mode with start text "x" and an empty end box passes.
            if (String.IsNullOrEmpty(StartText))
            {
                if (showMessage)
                {
                    // Standalone mode uses the wording for a single text instead of a start text.
                    if (Standalone)
                        MessageBox.Show(this, StringResources.TextPropertiesControl_Error_NoText, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(this, StringResources.TextPropertiesControl_Error_NoStartText, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Focus moves to the box that failed so the user can correct it at once.
                    _startTextBox.Focus();
                }
                return false;
            }

            // An end text is demanded only when the end box is shown.
            if (!Standalone && String.IsNullOrEmpty(EndText))
            {
                if (showMessage)
                {
                    MessageBox.Show(this, StringResources.TextPropertiesControl_Error_NoEndText, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _endTextBox.Focus();
                }
                return false;
            }

            return true;
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer component container is released only on managed disposal; base disposal
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Labels sit in column 0 and text boxes in column 1, with the start pair in row 0 and the
        /// end pair in row 1. Layout is suspended while children are added and resumed at the end
        /// so it is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TextMarkupDataControl));
            this._tableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this._endTextLabel = new Label();
            this._endTextBox = new TextBox();
            this._startTextBox = new TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._endTextLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._endTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._startTextBox, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _endTextLabel
            // 
            resources.ApplyResources(this._endTextLabel, "_endTextLabel");
            this._endTextLabel.Name = "_endTextLabel";
            // 
            // _endTextBox
            // 
            resources.ApplyResources(this._endTextBox, "_endTextBox");
            this._endTextBox.Name = "_endTextBox";
            // 
            // _startTextBox
            // 
            resources.ApplyResources(this._startTextBox, "_startTextBox");
            this._startTextBox.Name = "_startTextBox";
            // 
            // TextMarkupDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TextMarkupDataControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
