/*
 * A fixed-size dialog form without minimize or maximize buttons that holds a ButtonPanel and a
 * content panel; the layout, sizes and text of both come from the form's resources, applied in
 * InitializeComponent.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Garletor.Desktop.Common
{
    public class Dialog : Form
    {
        #region "Class Implementation"

        private ButtonPanel buttonPanel1;

        /// <summary>
        /// Protected so that derived dialogs can place their own controls in this area.
        /// </summary>
        protected Panel _contentPanel;

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.Desktop.Common.Dialog));
            this.buttonPanel1 = new Garletor.Desktop.Common.ButtonPanel();
            this._contentPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // buttonPanel1
            // 
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.Name = "buttonPanel1";
            // 
            // _contentPanel
            // 
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            this._contentPanel.Name = "_contentPanel";
            // 
            // Dialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._contentPanel);
            this.Controls.Add(this.buttonPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog";
            this.ResumeLayout(false);

        }
        #endregion

        #region "Constructor"

        public Dialog()
        {
            InitializeComponent();
        }
        #endregion
        #endregion
    }
}
