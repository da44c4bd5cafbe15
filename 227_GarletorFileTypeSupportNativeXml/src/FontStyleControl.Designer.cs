namespace Garletor.FileTypeSupport.Native.Xml
{
    partial class FontStyleControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontStyleControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.strikethroughSelectionBox = new Garletor.FileTypeSupport.Native.Xml.FontStyleSelectionControl();
            this.italicSelectionBox = new Garletor.FileTypeSupport.Native.Xml.FontStyleSelectionControl();
            this.label5 = new System.Windows.Forms.Label();
            this.positionBox = new System.Windows.Forms.ComboBox();
            this.boldSelectionBox = new Garletor.FileTypeSupport.Native.Xml.FontStyleSelectionControl();
            this.underlineSelectionBox = new Garletor.FileTypeSupport.Native.Xml.FontStyleSelectionControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.strikethroughSelectionBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.italicSelectionBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.positionBox, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.boldSelectionBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.underlineSelectionBox, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // strikethroughSelectionBox
            // 
            resources.ApplyResources(this.strikethroughSelectionBox, "strikethroughSelectionBox");
            this.strikethroughSelectionBox.Name = "strikethroughSelectionBox";
            this.strikethroughSelectionBox.Selection = Garletor.FileTypeSupport.Native.Xml.FontStyleEnum.Inherit;
            // 
            // italicSelectionBox
            // 
            resources.ApplyResources(this.italicSelectionBox, "italicSelectionBox");
            this.italicSelectionBox.Name = "italicSelectionBox";
            this.italicSelectionBox.Selection = Garletor.FileTypeSupport.Native.Xml.FontStyleEnum.Inherit;
            // 
             // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // positionBox
            // 
            this.positionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.positionBox, "positionBox");
             this.positionBox.FormattingEnabled = true;
            this.positionBox.Items.AddRange(new object[] {
            resources.GetString("positionBox.Items"),
            resources.GetString("positionBox.Items1"),
            resources.GetString("positionBox.Items2"),
            resources.GetString("positionBox.Items3")});
            this.positionBox.Name = "positionBox";
            this.positionBox.SelectedIndexChanged += new System.EventHandler(this.positionBox_SelectedIndexChanged);
            // 
            // boldSelectionBox
            // 
            resources.ApplyResources(this.boldSelectionBox, "boldSelectionBox");
            this.boldSelectionBox.Name = "boldSelectionBox";
            this.boldSelectionBox.Selection = Garletor.FileTypeSupport.Native.Xml.FontStyleEnum.Inherit;
            // 
            // underlineSelectionBox
            // 
            resources.ApplyResources(this.underlineSelectionBox, "underlineSelectionBox");
            this.underlineSelectionBox.Name = "underlineSelectionBox";
            this.underlineSelectionBox.Selection = Garletor.FileTypeSupport.Native.Xml.FontStyleEnum.Inherit;
            // 
            // FontStyleControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FontStyleControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox positionBox;
        private FontStyleSelectionControl boldSelectionBox;
        private FontStyleSelectionControl underlineSelectionBox;
        private FontStyleSelectionControl italicSelectionBox;
        private FontStyleSelectionControl strikethroughSelectionBox;
    }
}
