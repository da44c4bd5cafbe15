using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
	public class UltraStatusProgressBarContainer : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar _ultraProgressBar;
		
		public UltraStatusProgressBarContainer()
		{
			InitializeComponent();
		}

		public Infragistics.Win.UltraWinProgressBar.UltraProgressBar ProgressBar
		{
			get
			{
				return _ultraProgressBar;
			}
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UltraStatusProgressBarContainer));
            this._ultraProgressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.SuspendLayout();
            // 
            // _ultraProgressBar
            // 
            resources.ApplyResources(this._ultraProgressBar, "_ultraProgressBar");
            this._ultraProgressBar.Name = "_ultraProgressBar";
            // 
            // UltraStatusProgressBarContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._ultraProgressBar);
            this.Name = "UltraStatusProgressBarContainer";
            this.ResumeLayout(false);

		}
	}
}
