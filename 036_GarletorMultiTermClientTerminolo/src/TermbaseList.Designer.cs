namespace Garletor.MultiTerm.Client.Terminology.UI
{
    partial class TermbaseList
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lstTermbases;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermbaseList));
            this.lstTermbases = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lstTermbases
            // 
            resources.ApplyResources(this.lstTermbases, "lstTermbases");
            this.lstTermbases.Name = "lstTermbases";
            this.lstTermbases.UseCompatibleStateImageBehavior = false;
            // 
            // TermbaseListControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstTermbases);
            this.Name = "TermbaseListControl";
            this.Resize += new System.EventHandler(this.TermbaseListControl_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
