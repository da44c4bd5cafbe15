namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	partial class FontSelectionControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontSelectionControl));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._fontNameCheckbox = new System.Windows.Forms.CheckBox();
			this._fontSizeCheckbox = new System.Windows.Forms.CheckBox();
			this._fontColorCheckbox = new System.Windows.Forms.CheckBox();
			this.colorPanel = new System.Windows.Forms.Panel();
			this.colorButton = new System.Windows.Forms.Button();
			this._fontSizeControl = new System.Windows.Forms.NumericUpDown();
			this.fontComboBox1 = new FontComboBox();
			this.groupBox2.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._fontSizeControl)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.tableLayoutPanel2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._fontNameCheckbox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.fontComboBox1, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this._fontSizeCheckbox, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this._fontColorCheckbox, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.colorPanel, 1, 5);
			this.tableLayoutPanel2.Controls.Add(this.colorButton, 2, 5);
			this.tableLayoutPanel2.Controls.Add(this._fontSizeControl, 1, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// _fontNameCheckbox
			// 
			resources.ApplyResources(this._fontNameCheckbox, "_fontNameCheckbox");
			this.tableLayoutPanel2.SetColumnSpan(this._fontNameCheckbox, 3);
			this._fontNameCheckbox.Name = "_fontNameCheckbox";
			this._fontNameCheckbox.UseVisualStyleBackColor = true;
			this._fontNameCheckbox.CheckedChanged += new System.EventHandler(this.FontNameCheckboxCheckedChanged);
			// 
			// _fontSizeCheckbox
			// 
			resources.ApplyResources(this._fontSizeCheckbox, "_fontSizeCheckbox");
			this.tableLayoutPanel2.SetColumnSpan(this._fontSizeCheckbox, 3);
			this._fontSizeCheckbox.Name = "_fontSizeCheckbox";
			this._fontSizeCheckbox.UseVisualStyleBackColor = true;
			this._fontSizeCheckbox.CheckedChanged += new System.EventHandler(this.FontSizeCheckboxCheckedChanged);
			// 
			// _fontColorCheckbox
			// 
			resources.ApplyResources(this._fontColorCheckbox, "_fontColorCheckbox");
			this.tableLayoutPanel2.SetColumnSpan(this._fontColorCheckbox, 3);
			this._fontColorCheckbox.Name = "_fontColorCheckbox";
			this._fontColorCheckbox.UseVisualStyleBackColor = true;
			this._fontColorCheckbox.CheckedChanged += new System.EventHandler(this.FontColorCheckboxCheckedChanged);
			// 
			// colorPanel
			// 
			this.colorPanel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.colorPanel, "colorPanel");
			this.colorPanel.Name = "colorPanel";
			this.colorPanel.BackColorChanged += new System.EventHandler(this.ColorPanelBackColorChanged);
			// 
			// colorButton
			// 
			resources.ApplyResources(this.colorButton, "colorButton");
			this.colorButton.Name = "colorButton";
			this.colorButton.UseVisualStyleBackColor = true;
			this.colorButton.Click += new System.EventHandler(this.ColorButtonClick);
			// 
			// _fontSizeControl
			// 
			resources.ApplyResources(this._fontSizeControl, "_fontSizeControl");
			this._fontSizeControl.Maximum = new decimal(new int[] { 80, 0, 0, 0 });
			this._fontSizeControl.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this._fontSizeControl.MinimumSize = new System.Drawing.Size(40, 0);
			this._fontSizeControl.Name = "_fontSizeControl";
			this._fontSizeControl.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this._fontSizeControl.ValueChanged += new System.EventHandler(this.FontSizeControlValueChanged);
			// 
			// fontComboBox1
			// 
			this.tableLayoutPanel2.SetColumnSpan(this.fontComboBox1, 2);
			resources.ApplyResources(this.fontComboBox1, "fontComboBox1");
			this.fontComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fontComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontComboBox1.FormattingEnabled = true;
			this.fontComboBox1.Name = "fontComboBox1";
			this.fontComboBox1.SelectedIndexChanged += new System.EventHandler(this.FontComboBox1SelectedIndexChanged);
			// 
			// FontSelectionControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Name = "FontSelectionControl";
			this.groupBox2.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._fontSizeControl)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.CheckBox _fontNameCheckbox;
		private System.Windows.Forms.CheckBox _fontColorCheckbox;
		private System.Windows.Forms.CheckBox _fontSizeCheckbox;
		private System.Windows.Forms.NumericUpDown _fontSizeControl;
		private System.Windows.Forms.Button colorButton;
		private System.Windows.Forms.Panel colorPanel;
		private FontComboBox fontComboBox1;
	}
}
