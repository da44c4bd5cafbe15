/*
 * A Windows Forms settings page that shows a news image beside one check box, bound to the
 * OptOutFromRssNotifications flag of the assigned StartSettings. InitializeComponent builds and
 * lays out the controls, the constructor then loads the picture, and setting StartSettings creates
 * the binding.
 */
namespace Garletor.TranslationStudio.UI.Start.Settings
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Garletor.Core.Settings;
    using Garletor.Desktop.Platform.Settings;

    public class StartSettingsPageControl : UserControl
    {
        private StartSettings _startSettings;
        private IContainer components;
        private GroupBox _groupBox;
        private TableLayoutPanel _tableLayoutPanel;
        private PictureBox _pictureBox;
        private CheckBox _optOutFromRssNotificationsCheckBox;

        public StartSettingsPageControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates _pictureBox.
            InitializePictureBox();
        }

        private void InitializePictureBox()
        {
            _pictureBox.Image = ImageResources.news.ToBitmap();
        }

        public StartSettings StartSettings
        {
            get => _startSettings;
            set
            {
                _startSettings = value;
                // OnPropertyChanged writes each check box change into the settings object at once,
                // not on validation.
                SettingsBinder.DataBindSetting<bool>(_optOutFromRssNotificationsCheckBox, "Checked", _startSettings, "OptOutFromRssNotifications", DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StartSettingsPageControl));
            _groupBox = new GroupBox();
            _tableLayoutPanel = new TableLayoutPanel();
            _pictureBox = new PictureBox();
            _optOutFromRssNotificationsCheckBox = new CheckBox();
            _groupBox.SuspendLayout();
            _tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)_pictureBox).BeginInit();
            SuspendLayout();
            // 
            // _groupBox
            // 
            _groupBox.Controls.Add(_tableLayoutPanel);
            resources.ApplyResources(_groupBox, "_groupBox");
            _groupBox.Name = "_groupBox";
            _groupBox.TabStop = false;
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(_pictureBox, 0, 0);
            _tableLayoutPanel.Controls.Add(_optOutFromRssNotificationsCheckBox, 1, 0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _pictureBox
            // 
            resources.ApplyResources(_pictureBox, "_pictureBox");
            _pictureBox.Name = "_pictureBox";
            _pictureBox.TabStop = false;
            // 
            // _optOutFromRssNotificationsCheckBox
            // 
            resources.ApplyResources(_optOutFromRssNotificationsCheckBox, "_optOutFromRssNotificationsCheckBox");
            _optOutFromRssNotificationsCheckBox.Name = "_optOutFromRssNotificationsCheckBox";
            _optOutFromRssNotificationsCheckBox.UseVisualStyleBackColor = true;
            // 
            // StartSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_groupBox);
            Name = "StartSettingsPageControl";
            _groupBox.ResumeLayout(false);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)_pictureBox).EndInit();
            ResumeLayout(false);
        }
    }
}
