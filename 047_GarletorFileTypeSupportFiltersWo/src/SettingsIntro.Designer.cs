namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI {
    using System.ComponentModel;
    using System.Windows.Forms;
    
    public partial class SettingsIntro {
        
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.GroupBox groupDoc;
        
        private System.Windows.Forms.Label lblDoc;
        
        private System.Windows.Forms.Label lblDoc2;
        
        private System.Windows.Forms.Label label30;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsIntro));
            this.groupDoc = new System.Windows.Forms.GroupBox();
            this.lblDoc = new System.Windows.Forms.Label();
            this.lblDoc2 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.groupDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDoc
            // 
            resources.ApplyResources(this.groupDoc, "groupDoc");
            this.groupDoc.Controls.Add(this.lblDoc);
            this.groupDoc.Controls.Add(this.lblDoc2);
            this.groupDoc.Controls.Add(this.label30);
            this.groupDoc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupDoc.Name = "groupDoc";
            this.groupDoc.TabStop = false;
            // 
            // lblDoc
            // 
            resources.ApplyResources(this.lblDoc, "lblDoc");
            this.lblDoc.Name = "lblDoc";
            // 
            // lblDoc2
            // 
            resources.ApplyResources(this.lblDoc2, "lblDoc2");
            this.lblDoc2.Name = "lblDoc2";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // SettingsIntro
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDoc);
            this.Name = "SettingsIntro";
            this.groupDoc.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
