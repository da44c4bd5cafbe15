using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    partial class AbstractWizardWinForm
    {
        private IContainer components = null;
        protected TableLayoutPanel _buttonTableLayoutPanel;
        protected Button _helpButton;
        protected Button _cancelButton;
        protected Button _backButton;
        protected Button _nextButton;
        protected Button _finishButton;
        protected TableLayoutPanel _mainTableLayoutPanel;
        protected Panel _titlePanel;
        protected Panel _contentPanel;
        protected Label _bottomLineFrame;
        protected WizardTitleControl _titleControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbstractWizardWinForm));
            this._buttonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._helpButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._backButton = new System.Windows.Forms.Button();
            this._nextButton = new System.Windows.Forms.Button();
            this._finishButton = new System.Windows.Forms.Button();
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._titlePanel = new System.Windows.Forms.Panel();
            this._titleControl = new Garletor.MultiTerm.Desktop.Platform.WinForms.WizardTitleControl();
            this._contentPanel = new System.Windows.Forms.Panel();
            this._bottomLineFrame = new System.Windows.Forms.Label();
            this._buttonTableLayoutPanel.SuspendLayout();
            this._mainTableLayoutPanel.SuspendLayout();
            this._titlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonTableLayoutPanel
            // 
            resources.ApplyResources(this._buttonTableLayoutPanel, "_buttonTableLayoutPanel");
            this._buttonTableLayoutPanel.Controls.Add(this._helpButton, 0, 0);
            this._buttonTableLayoutPanel.Controls.Add(this._cancelButton, 6, 0);
            this._buttonTableLayoutPanel.Controls.Add(this._backButton, 2, 0);
            this._buttonTableLayoutPanel.Controls.Add(this._nextButton, 3, 0);
            this._buttonTableLayoutPanel.Controls.Add(this._finishButton, 4, 0);
            this._buttonTableLayoutPanel.Name = "_buttonTableLayoutPanel";
            // 
            // _helpButton
            // 
            resources.ApplyResources(this._helpButton, "_helpButton");
            this._helpButton.Name = "_helpButton";
            this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _backButton
            // 
            resources.ApplyResources(this._backButton, "_backButton");
            this._backButton.Name = "_backButton";
            this._backButton.Click += new System.EventHandler(this._backButton_Click);
            // 
            // _nextButton
            // 
            resources.ApplyResources(this._nextButton, "_nextButton");
            this._nextButton.Name = "_nextButton";
            this._nextButton.Click += new System.EventHandler(this._nextButton_Click);
            // 
            // _finishButton
            // 
            resources.ApplyResources(this._finishButton, "_finishButton");
            this._finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._finishButton.Name = "_finishButton";
            this._finishButton.Click += new System.EventHandler(this._finishButton_Click);
            // 
            // _mainTableLayoutPanel
            // 
            resources.ApplyResources(this._mainTableLayoutPanel, "_mainTableLayoutPanel");
            this._mainTableLayoutPanel.Controls.Add(this._titlePanel, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this._contentPanel, 0, 1);
            this._mainTableLayoutPanel.Controls.Add(this._bottomLineFrame, 0, 2);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            // 
            // _titlePanel
            // 
            this._titlePanel.BackColor = System.Drawing.Color.White;
            this._titlePanel.Controls.Add(this._titleControl);
            resources.ApplyResources(this._titlePanel, "_titlePanel");
            this._titlePanel.Name = "_titlePanel";
            // 
            // _titleControl
            // 
            resources.ApplyResources(this._titleControl, "_titleControl");
            this._titleControl.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this._titleControl.Name = "_titleControl";
            this._titleControl.ShowLine = true;
            this._titleControl.SubTitleText = "Subtitle";
            this._titleControl.TitleIcon = null;
            this._titleControl.TitleText = "Title";
            // 
            // _contentPanel
            // 
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            this._contentPanel.Name = "_contentPanel";
            // 
            // _bottomLineFrame
            // 
            resources.ApplyResources(this._bottomLineFrame, "_bottomLineFrame");
            this._bottomLineFrame.BackColor = System.Drawing.Color.Gray;
            this._bottomLineFrame.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this._bottomLineFrame.Name = "_bottomLineFrame";
            // 
            // AbstractWizardWinForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this._mainTableLayoutPanel);
            this.Controls.Add(this._buttonTableLayoutPanel);
            this.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardWinForm";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.WizardForm_Shown);
            this._buttonTableLayoutPanel.ResumeLayout(false);
            this._buttonTableLayoutPanel.PerformLayout();
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._titlePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
