namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
    partial class WriterOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriterOptionsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonRemoveIfPresent = new System.Windows.Forms.RadioButton();
            this.radioButtonAddIfMissing = new System.Windows.Forms.RadioButton();
            this.radioButtonPreserve = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonDoNotChange = new System.Windows.Forms.RadioButton();
            this.radioButtonChangeAllToTarget = new System.Windows.Forms.RadioButton();
            this.radioButtonChangeSourceToTarget = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonRemoveIfPresent);
            this.groupBox1.Controls.Add(this.radioButtonAddIfMissing);
            this.groupBox1.Controls.Add(this.radioButtonPreserve);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonRemoveIfPresent
            // 
            resources.ApplyResources(this.radioButtonRemoveIfPresent, "radioButtonRemoveIfPresent");
            this.radioButtonRemoveIfPresent.Name = "radioButtonRemoveIfPresent";
            this.radioButtonRemoveIfPresent.TabStop = true;
            this.radioButtonRemoveIfPresent.Tag = "RemoveIfPresent";
            this.radioButtonRemoveIfPresent.UseVisualStyleBackColor = true;
            this.radioButtonRemoveIfPresent.CheckedChanged += new System.EventHandler(this.radioButtonRemoveIfPresent_CheckedChanged);
            // 
            // radioButtonAddIfMissing
            // 
            resources.ApplyResources(this.radioButtonAddIfMissing, "radioButtonAddIfMissing");
            this.radioButtonAddIfMissing.Name = "radioButtonAddIfMissing";
            this.radioButtonAddIfMissing.TabStop = true;
            this.radioButtonAddIfMissing.Tag = "AddIfMissing";
            this.radioButtonAddIfMissing.UseVisualStyleBackColor = true;
            this.radioButtonAddIfMissing.CheckedChanged += new System.EventHandler(this.radioButtonAddIfMissing_CheckedChanged);
            // 
            // radioButtonPreserve
            // 
            resources.ApplyResources(this.radioButtonPreserve, "radioButtonPreserve");
            this.radioButtonPreserve.Name = "radioButtonPreserve";
            this.radioButtonPreserve.TabStop = true;
            this.radioButtonPreserve.Tag = "Preserve";
            this.radioButtonPreserve.UseVisualStyleBackColor = true;
            this.radioButtonPreserve.CheckedChanged += new System.EventHandler(this.radioButtonPreserve_CheckedChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioButtonDoNotChange);
            this.groupBox2.Controls.Add(this.radioButtonChangeAllToTarget);
            this.groupBox2.Controls.Add(this.radioButtonChangeSourceToTarget);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonDoNotChange
            // 
            resources.ApplyResources(this.radioButtonDoNotChange, "radioButtonDoNotChange");
            this.radioButtonDoNotChange.Name = "radioButtonDoNotChange";
            this.radioButtonDoNotChange.TabStop = true;
            this.radioButtonDoNotChange.UseVisualStyleBackColor = true;
            this.radioButtonDoNotChange.CheckedChanged += new System.EventHandler(this.radioButtonDoNotChange_CheckedChanged);
            // 
            // radioButtonChangeAllToTarget
            // 
            resources.ApplyResources(this.radioButtonChangeAllToTarget, "radioButtonChangeAllToTarget");
            this.radioButtonChangeAllToTarget.Name = "radioButtonChangeAllToTarget";
            this.radioButtonChangeAllToTarget.TabStop = true;
            this.radioButtonChangeAllToTarget.UseVisualStyleBackColor = true;
            this.radioButtonChangeAllToTarget.CheckedChanged += new System.EventHandler(this.radioButtonChangeAllToTarget_CheckedChanged);
            // 
            // radioButtonChangeSourceToTarget
            // 
            resources.ApplyResources(this.radioButtonChangeSourceToTarget, "radioButtonChangeSourceToTarget");
            this.radioButtonChangeSourceToTarget.Name = "radioButtonChangeSourceToTarget";
            this.radioButtonChangeSourceToTarget.TabStop = true;
            this.radioButtonChangeSourceToTarget.UseVisualStyleBackColor = true;
            this.radioButtonChangeSourceToTarget.CheckedChanged += new System.EventHandler(this.radioButtonChangeSourceToTarget_CheckedChanged);
            //
            // WriterOptionsControl
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "WriterOptionsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonRemoveIfPresent;
        private System.Windows.Forms.RadioButton radioButtonAddIfMissing;
        private System.Windows.Forms.RadioButton radioButtonPreserve;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonDoNotChange;
        private System.Windows.Forms.RadioButton radioButtonChangeAllToTarget;
        private System.Windows.Forms.RadioButton radioButtonChangeSourceToTarget;
    }
}
