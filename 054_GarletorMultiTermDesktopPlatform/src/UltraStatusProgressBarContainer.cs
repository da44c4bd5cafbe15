using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	/// <summary>
	/// This class exposes a progress bar that can 
    /// be put into an UltraStatusBar as a user control.
	/// </summary>
	public class UltraStatusProgressBarContainer : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar _ultraProgressBar;
		/// <summary>
		/// Constructor
		/// </summary>
		public UltraStatusProgressBarContainer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless the designer added a component needing disposal.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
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
		#endregion
        /// <value>
        /// The progress bar hosted by this control.
        /// </value>
        public Infragistics.Win.UltraWinProgressBar.UltraProgressBar ProgressBar
        {
            // This returns the hosted bar itself, so callers set its values on it directly. As a
            // child control it is disposed with this container.
            get
            {
                return _ultraProgressBar;
            }
        }

    }
}
