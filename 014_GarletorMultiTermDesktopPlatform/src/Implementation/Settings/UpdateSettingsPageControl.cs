/*
 * User control with three radio options for how updates are checked; each property reads or sets
 * one button's Checked state directly, and the picture box shows a download image.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
	public partial class UpdateSettingsPageControl : UserControl
	{
		#region Windows Designer generated constructor 

		public UpdateSettingsPageControl()
		{
			InitializeComponent();
			// Runs after InitializeComponent because the picture box exists only once the designer
			// code has created it.
			InitializePictureBox();
		}

        private void InitializePictureBox()
        {
            _pictureBox.Image = ImageResources.download_bitmap;
            
        }

        #endregion

        #region custom public members

        public bool AutomaticallyCheckForUpdatesChecked
        {
            get { return _automaticallyCheckForUpdatesOption.Checked; }
            set { _automaticallyCheckForUpdatesOption.Checked = value; }
        }

        public bool ManuallyCheckForUpdatesOptionChecked 
        {
            get { return _manuallyCheckForUpdatesOption.Checked; }
            set { _manuallyCheckForUpdatesOption.Checked = value; }
        }

        public bool AutomaticallyDownloadUpdateOptionChecked 
        {
            get { return _automaticallyDownloadUpdatesOption.Checked; }
            set { _automaticallyDownloadUpdatesOption.Checked = value; }
        }

	  #endregion

        #region Component dispose and release

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Only the designer's components container is disposed here, and only when called
                // with disposing true; child controls go through the base call.
                if(components != null)
                 components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
