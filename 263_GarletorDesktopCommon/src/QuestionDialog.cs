/*
 * A fixed-size question dialog with a text label, an optional "don't ask again" checkbox and a
 * panel of buttons. Changing the question text or the checkbox visibility resizes the form to fit.
 * Clicking a panel button only records which one it was. SelectedButton stays Cancel if the form
 * closes without a button click. The title comes from common resources after the designer setup.
 */
namespace Garletor.Desktop.Common {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    
    public class QuestionDialog : Form {
        private ButtonPanel _buttonPanel;
        
        private CheckBox _dontAskCheckBox;
        
        private AutoSizeLabel _questionLabel;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        /// <summary> 
        /// Which button was pressed... Cancel by default.
        /// </summary>
        private Buttons _selectedButton = Buttons.Cancel;
        
        public QuestionDialog() {
            InitializeComponent();
            Init();
        }
        
        public string Question {
            get {
                return this._questionLabel.Text;
            }
            set {
                // Relies on AutoSizeLabel resizing itself when its Text is set (MaxWidth 600). The
                // form grows or shrinks by the same height difference.
                int height1 = this._questionLabel.Height;
                this._questionLabel.Text = value;
                int diffHeight = (this._questionLabel.Height - height1);
                this.Height += diffHeight;
                int width1 = (this._questionLabel.Width + 40);
                int maxWidth = 600;
                int minWidth = 335;
                // The width is the label width plus 40, clamped to 335..630. For example, a
                // 200-wide label gives 240, raised to 335; a 600-wide label gives 640, capped at
                // 630.
                this.Width = System.Math.Min((maxWidth + 30), System.Math.Max(minWidth, width1));
            }
        }
        
        public string DontAskAgainString {
            get {
                return this._dontAskCheckBox.Text;
            }
            set {
                this._dontAskCheckBox.Text = value;
            }
        }
        
        public bool DontAskAgain {
            get {
                return this._dontAskCheckBox.Checked;
            }
            set {
                this._dontAskCheckBox.Checked = value;
            }
        }
        
        public bool ShowDontAskAgain {
            get {
                return this._dontAskCheckBox.Visible;
            }
            set {
                // The form height grows or shrinks by the checkbox height on each assignment.
                this._dontAskCheckBox.Visible = value;
                if (this._dontAskCheckBox.Visible) {
                    this.Height += this._dontAskCheckBox.Height;
                }
                else {
                    this.Height -= this._dontAskCheckBox.Height;
                }
            }
        }
        
        public ButtonPanel ButtonPanel {
            get {
                return this._buttonPanel;
            }
        }
        
        public Buttons SelectedButton {
            get {
                return this._selectedButton;
            }
        }
        
        private void Init() {
            // Runs after InitializeComponent, so it replaces any title applied from the "$this"
            // resources.
            this.Text = ResourceHelper.GetCommonString("MessageHelper.QuestionTitle");
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionDialog));
            this._buttonPanel = new ButtonPanel();
            this._dontAskCheckBox = new System.Windows.Forms.CheckBox();
            this._questionLabel = new AutoSizeLabel();
            this.SuspendLayout();
            // 
            // _buttonPanel
            // 
            this._buttonPanel.ButtonHeight = 23;
            this._buttonPanel.ButtonMargin = 8;
            this._buttonPanel.ButtonRightMargin = 8;
            this._buttonPanel.Buttons = Buttons.OKCancel;
            this._buttonPanel.ButtonTopMargin = 8;
            this._buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.ButtonClicked += new ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
            // 
            // _dontAskCheckBox
            // 
            resources.ApplyResources(this._dontAskCheckBox, "_dontAskCheckBox");
            this._dontAskCheckBox.Name = "_dontAskCheckBox";
            // 
            // _questionLabel
            // 
            resources.ApplyResources(this._questionLabel, "_questionLabel");
            this._questionLabel.MaxWidth = 600;
            this._questionLabel.Name = "_questionLabel";
            // 
            // QuestionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._questionLabel);
            this.Controls.Add(this._dontAskCheckBox);
            this.Controls.Add(this._buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuestionDialog";
            this.ResumeLayout(false);
        }
        
        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType) {
            // This only records the button type; nothing here closes the form.
            this._selectedButton = buttonType;
        }
    }
}
