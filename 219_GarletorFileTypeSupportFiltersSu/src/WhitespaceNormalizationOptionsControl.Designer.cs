namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
  partial class WhitespaceNormalizationOptionsControl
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._normalizeUnlessXmlSpacePreserve = new System.Windows.Forms.RadioButton();
            this._alwaysPreserve = new System.Windows.Forms.RadioButton();
            this._alwaysNormalize = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(459, 112);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Whitespace processing in the Time Text Markup files";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._normalizeUnlessXmlSpacePreserve, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._alwaysPreserve, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._alwaysNormalize, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 26);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(459, 79);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _normalizeUnlessXmlSpacePreserve
            // 
            this._normalizeUnlessXmlSpacePreserve.AutoSize = true;
            this._normalizeUnlessXmlSpacePreserve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._normalizeUnlessXmlSpacePreserve.Location = new System.Drawing.Point(7, 26);
            this._normalizeUnlessXmlSpacePreserve.Margin = new System.Windows.Forms.Padding(7, 0, 4, 1);
            this._normalizeUnlessXmlSpacePreserve.Name = "_normalizeUnlessXmlSpacePreserve";
            this._normalizeUnlessXmlSpacePreserve.Size = new System.Drawing.Size(273, 21);
            this._normalizeUnlessXmlSpacePreserve.TabIndex = 1;
            this._normalizeUnlessXmlSpacePreserve.TabStop = true;
            this._normalizeUnlessXmlSpacePreserve.Text = "Normalize unless xml:space=\'preserve\'";
            this._normalizeUnlessXmlSpacePreserve.UseVisualStyleBackColor = true;
            // 
            // _alwaysPreserve
            // 
            this._alwaysPreserve.AutoSize = true;
            this._alwaysPreserve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._alwaysPreserve.Location = new System.Drawing.Point(7, 4);
            this._alwaysPreserve.Margin = new System.Windows.Forms.Padding(7, 4, 4, 1);
            this._alwaysPreserve.Name = "_alwaysPreserve";
            this._alwaysPreserve.Size = new System.Drawing.Size(132, 21);
            this._alwaysPreserve.TabIndex = 2;
            this._alwaysPreserve.TabStop = true;
            this._alwaysPreserve.Text = "Always preserve";
            this._alwaysPreserve.UseVisualStyleBackColor = true;
            // 
            // _alwaysNormalize
            // 
            this._alwaysNormalize.AutoSize = true;
            this._alwaysNormalize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._alwaysNormalize.Location = new System.Drawing.Point(7, 48);
            this._alwaysNormalize.Margin = new System.Windows.Forms.Padding(7, 0, 4, 0);
            this._alwaysNormalize.Name = "_alwaysNormalize";
            this._alwaysNormalize.Size = new System.Drawing.Size(137, 21);
            this._alwaysNormalize.TabIndex = 0;
            this._alwaysNormalize.TabStop = true;
            this._alwaysNormalize.Text = "Always normalize";
            this._alwaysNormalize.UseVisualStyleBackColor = true;
            // 
            // WhitespaceNormalizationOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "WhitespaceNormalizationOptionsControl";
            this.Size = new System.Drawing.Size(467, 308);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton _normalizeUnlessXmlSpacePreserve;
        private System.Windows.Forms.RadioButton _alwaysPreserve;
        private System.Windows.Forms.RadioButton _alwaysNormalize;
  }
}
