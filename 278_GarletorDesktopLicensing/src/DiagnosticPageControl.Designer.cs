using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.DesktopLicensing.Properties;
using Garletor.DesktopLicensing.Core;
using Garletor.DesktopLicensing.Core.Logging;

namespace Garletor.DesktopLicensing
{
    partial class DiagnosticPageControl
    {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private GradientPanel gradientPanel1;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private System.Windows.Forms.Button _buttonPasteCode;
      private System.Windows.Forms.TextBox _resultsTextBox;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Button _runDiagnosticButton;
      private System.Windows.Forms.Button _okCancelButton;
      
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticPageControl));
            this.gradientPanel1 = new Garletor.DesktopLicensing.GradientPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._buttonPasteCode = new System.Windows.Forms.Button();
            this._resultsTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._runDiagnosticButton = new System.Windows.Forms.Button();
            this._okCancelButton = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.BorderColor = System.Drawing.Color.Gray;
            this.gradientPanel1.Controls.Add(this.tableLayoutPanel4);
            this.gradientPanel1.GradientEndColor = System.Drawing.SystemColors.Control;
            this.gradientPanel1.GradientStartColor = System.Drawing.Color.White;
            this.gradientPanel1.Image = null;
            this.gradientPanel1.ImageLocation = new System.Drawing.Point(4, 4);
            this.gradientPanel1.MinimumSize = new System.Drawing.Size(519, 171);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.RoundCornerRadius = 10;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this._buttonPasteCode, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this._resultsTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._runDiagnosticButton, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _buttonPasteCode
            // 
            resources.ApplyResources(this._buttonPasteCode, "_buttonPasteCode");
            this._buttonPasteCode.Image = global::Garletor.DesktopLicensing.Properties.Resources.paste_s;
            this._buttonPasteCode.Name = "_buttonPasteCode";
            this._buttonPasteCode.UseVisualStyleBackColor = true;
            this._buttonPasteCode.Click += new System.EventHandler(this._buttonPasteCode_Click);
            // 
            // _resultsTextBox
            // 
            resources.ApplyResources(this._resultsTextBox, "_resultsTextBox");
            this._resultsTextBox.Name = "_resultsTextBox";
            this._resultsTextBox.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _runDiagnosticButton
            // 
            resources.ApplyResources(this._runDiagnosticButton, "_runDiagnosticButton");
            this._runDiagnosticButton.Image = global::Garletor.DesktopLicensing.Properties.Resources.server_ok_24x24;
            this._runDiagnosticButton.Name = "_runDiagnosticButton";
            this._runDiagnosticButton.UseVisualStyleBackColor = true;
            this._runDiagnosticButton.Click += new System.EventHandler(this._runDiagnosticButton_Click);
            // 
            // _okCancelButton
            // 
            resources.ApplyResources(this._okCancelButton, "_okCancelButton");
            this._okCancelButton.MinimumSize = new System.Drawing.Size(75, 32);
            this._okCancelButton.Name = "_okCancelButton";
            this._okCancelButton.UseVisualStyleBackColor = true;
            this._okCancelButton.Click += new System.EventHandler(this._okCancelButton_Click);
            // 
            // DiagnosticPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._okCancelButton);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "DiagnosticPageControl";
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
      }

      #endregion
    }
}
