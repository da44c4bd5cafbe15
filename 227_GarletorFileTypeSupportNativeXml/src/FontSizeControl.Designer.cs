namespace Garletor.FileTypeSupport.Native.Xml
{
    partial class FontSizeControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontSizeControl));
            this.specifySizeBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.fontSizeBox = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // specifySizeBox
            // 
            resources.ApplyResources(this.specifySizeBox, "specifySizeBox");
            this.specifySizeBox.AutoEllipsis = true;
            this.specifySizeBox.Name = "specifySizeBox";
            this.specifySizeBox.UseVisualStyleBackColor = true;
            this.specifySizeBox.CheckedChanged += new System.EventHandler(this.specifySizeBox_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.specifySizeBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.fontSizeBox, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // fontSizeBox
            // 
            this.fontSizeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.fontSizeBox.FormattingEnabled = true;
            this.fontSizeBox.Items.AddRange(new object[] {
            resources.GetString("fontSizeBox.Items"),
            resources.GetString("fontSizeBox.Items1"),
            resources.GetString("fontSizeBox.Items2"),
            resources.GetString("fontSizeBox.Items3"),
            resources.GetString("fontSizeBox.Items4"),
            resources.GetString("fontSizeBox.Items5"),
            resources.GetString("fontSizeBox.Items6"),
            resources.GetString("fontSizeBox.Items7")});
            resources.ApplyResources(this.fontSizeBox, "fontSizeBox");
            this.fontSizeBox.Name = "fontSizeBox";
            this.fontSizeBox.SelectedIndexChanged += new System.EventHandler(this.fontSizeBox_SelectedIndexChanged);
            this.fontSizeBox.TextUpdate += new System.EventHandler(this.fontSizeBox_SelectedIndexChanged);
            // 
            // FontSizeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FontSizeControl";

            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox specifySizeBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox fontSizeBox;
    }
}
