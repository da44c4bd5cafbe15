namespace Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView
{
    using System.ComponentModel;

    partial class WebView2SideBySidePreviewControl
    {
        private IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView.WebView2SideBySidePreviewControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.notificationLabel = new System.Windows.Forms.Label();
            this.webViewLeft = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.webViewRight = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webViewLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webViewRight)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.webViewLeft);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.webViewRight);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.notificationLabel, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // notificationLabel
            // 
            resources.ApplyResources(this.notificationLabel, "notificationLabel");
            this.notificationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.notificationLabel.Name = "notificationLabel";
            // 
            // webViewLeft
            // 
            this.webViewLeft.CreationProperties = null;
            resources.ApplyResources(this.webViewLeft, "webViewLeft");
            this.webViewLeft.Name = "webViewLeft";
            this.webViewLeft.ZoomFactor = 1D;
            // 
            // webViewRight
            // 
            this.webViewRight.CreationProperties = null;
            resources.ApplyResources(this.webViewRight, "webViewRight");
            this.webViewRight.Name = "webViewRight";
            this.webViewRight.ZoomFactor = 1D;
            // 
            // WebView2SideBySidePreviewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "WebView2SideBySidePreviewControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webViewLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webViewRight)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label notificationLabel;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewLeft;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewRight;
    }
}
