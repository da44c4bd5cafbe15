namespace Garletor.MultiTerm.Client.Terminology.UI
{
    partial class SelectTermbaseDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxTermbases;
        private System.Windows.Forms.Button btnOk;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.comboBoxTermbases = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxTermbases
            // 
            this.comboBoxTermbases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTermbases.FormattingEnabled = true;
            this.comboBoxTermbases.Location = new System.Drawing.Point(12, 12);
            this.comboBoxTermbases.Name = "comboBoxTermbases";
            this.comboBoxTermbases.Size = new System.Drawing.Size(284, 21);
            this.comboBoxTermbases.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(221, 39);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // SelectTermbaseDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 73);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.comboBoxTermbases);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTermbaseDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Termbase";
            this.Load += new System.EventHandler(this.SelectTermbaseControl_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
