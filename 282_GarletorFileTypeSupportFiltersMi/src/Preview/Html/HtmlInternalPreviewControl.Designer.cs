using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Html
{
  partial class HtmlInternalPreviewControl : UserControl
  {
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

    private System.Windows.Forms.WebBrowser _webBrowser;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this._webBrowser = new System.Windows.Forms.WebBrowser();
      this.SuspendLayout();
      // 
      // this._webBrowser
      // 
      this._webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
      this._webBrowser.Location = new System.Drawing.Point(0, 0);
      this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
      this._webBrowser.Name = "_webBrowser";
      this._webBrowser.Size = new System.Drawing.Size(150, 150);
      this._webBrowser.TabIndex = 0;
      // 
      // HtmlInternalPreviewControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._webBrowser);
      this.Name = "InternalPreviewControl";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
