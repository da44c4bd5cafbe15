using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Preview;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Preview
{
    partial class DitaPreviewOptionsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DitaPreviewOptionsControl));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._selectTransformButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this._baseTransformTextBox = new System.Windows.Forms.TextBox();
			this._selectFilesDialog = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._useBuiltInRadioButton = new System.Windows.Forms.RadioButton();
			this._ditaToolkitRadioButton = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._selectTransformButton, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this._baseTransformTextBox, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this._useBuiltInRadioButton, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._ditaToolkitRadioButton, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _selectTransformButton
			// 
			resources.ApplyResources(this._selectTransformButton, "_selectTransformButton");
			this._selectTransformButton.Name = "_selectTransformButton";
			this._selectTransformButton.UseVisualStyleBackColor = true;
			this._selectTransformButton.Click += new System.EventHandler(this._selectTransformButton_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
			this.label2.Name = "label2";
			// 
			// _baseTransformTextBox
			// 
			resources.ApplyResources(this._baseTransformTextBox, "_baseTransformTextBox");
			this._baseTransformTextBox.Name = "_baseTransformTextBox";
			this._baseTransformTextBox.ReadOnly = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// _useBuiltInRadioButton
			// 
			resources.ApplyResources(this._useBuiltInRadioButton, "_useBuiltInRadioButton");
			this._useBuiltInRadioButton.Name = "_useBuiltInRadioButton";
			this._useBuiltInRadioButton.TabStop = true;
			this._useBuiltInRadioButton.UseVisualStyleBackColor = true;
			this._useBuiltInRadioButton.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
			// 
			// _ditaToolkitRadioButton
			// 
			resources.ApplyResources(this._ditaToolkitRadioButton, "_ditaToolkitRadioButton");
			this._ditaToolkitRadioButton.Name = "_ditaToolkitRadioButton";
			this._ditaToolkitRadioButton.TabStop = true;
			this._ditaToolkitRadioButton.UseVisualStyleBackColor = true;
			this._ditaToolkitRadioButton.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// DitaPreviewOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "DitaPreviewOptionsControl";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private Button _selectTransformButton;
        private Label label2;
        private OpenFileDialog _selectFilesDialog;
        private GroupBox groupBox1;
        private TextBox _baseTransformTextBox;
        private RadioButton _useBuiltInRadioButton;
        private RadioButton _ditaToolkitRadioButton;
        private Label label1;
    }
}
