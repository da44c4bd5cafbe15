/*
 * A user control that shows a single title label, with colors set in the designer and the text cut
 * with an ellipsis when it does not fit.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    public class SettingsTitleControl : UserControl
    {
        #region Constructor

        public SettingsTitleControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public: TitleText

        /// <summary>
        /// Reads and writes the label directly, so the control keeps no separate copy of the title.
        /// </summary>
        public string TitleText
        {
            get { return _titleLabel.Text; }
            set { _titleLabel.Text = value; }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _titleLabel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsTitleControl));
            this._titleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _titleLabel
            // 
            this._titleLabel.AutoEllipsis = true;
            this._titleLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this._titleLabel, "_titleLabel");
            this._titleLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this._titleLabel.Name = "_titleLabel";
            // 
            // SettingsTitleControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this._titleLabel);
            this.Name = "SettingsTitleControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
