namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    partial class OrderOfTextBoxesControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderOfTextBoxesControl));
            this.groupDocOrder = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboExtractionOrder = new System.Windows.Forms.ComboBox();
            this.labelExtractionOrder = new System.Windows.Forms.Label();
            this.groupDocOrder.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDocOrder
            // 
            this.groupDocOrder.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupDocOrder, "groupDocOrder");
            this.groupDocOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupDocOrder.Name = "groupDocOrder";
            this.groupDocOrder.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.comboExtractionOrder, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelExtractionOrder, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // comboExtractionOrder
            // 
            this.comboExtractionOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboExtractionOrder, "comboExtractionOrder");
            this.comboExtractionOrder.Name = "comboExtractionOrder";
            // 
            // labelExtractionOrder
            // 
            resources.ApplyResources(this.labelExtractionOrder, "labelExtractionOrder");
            this.labelExtractionOrder.Name = "labelExtractionOrder";
            // 
            // OrderOfTextBoxesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDocOrder);
            this.Name = "OrderOfTextBoxesControl";
            this.groupDocOrder.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupDocOrder;
        private System.Windows.Forms.ComboBox comboExtractionOrder;
        private System.Windows.Forms.Label labelExtractionOrder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
