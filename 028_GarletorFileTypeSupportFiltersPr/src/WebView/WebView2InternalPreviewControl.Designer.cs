namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView
{
    using System.ComponentModel;

    partial class WebView2InternalPreviewControl
    {
        private IContainer components;

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.notificationLabel = new System.Windows.Forms.Label();
            this.webView2 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView2)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.notificationLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.webView2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(416, 296);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // notificationLabel
            // 
            this.notificationLabel.AutoSize = true;
            this.notificationLabel.BackColor = System.Drawing.Color.PeachPuff;
            this.notificationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notificationLabel.Location = new System.Drawing.Point(3, 0);
            this.notificationLabel.Name = "notificationLabel";
            this.notificationLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.notificationLabel.Size = new System.Drawing.Size(410, 23);
            this.notificationLabel.TabIndex = 0;
            this.notificationLabel.Text = "label1";
            this.notificationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // webView2
            // 
            this.webView2.CreationProperties = null;
            this.webView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView2.Location = new System.Drawing.Point(3, 26);
            this.webView2.Name = "webView2";
            this.webView2.Size = new System.Drawing.Size(410, 267);
            this.webView2.TabIndex = 1;
            this.webView2.ZoomFactor = 1D;
            // 
            // WebView2InternalPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "WebView2InternalPreviewControl";
            this.Size = new System.Drawing.Size(416, 296);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView2)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label notificationLabel;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView2;
    }
}
