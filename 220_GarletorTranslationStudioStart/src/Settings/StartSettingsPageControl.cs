/*
 * Windows Forms control for the start settings page, where three radio buttons choose an RSS feed
 * type. The constructor builds the layout from resources and sets the image. The buttons are bound
 * to the RssFeed setting only once the StartSettings property is assigned.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.Start.Settings
{
    public class StartSettingsPageControl : UserControl
    {
        StartSettings _startSettings;

        IContainer components;
        GroupBox _groupBox;
        PictureBox _pictureBox;
        Label _instructionsLabel;
        RadioButton _corporationsRadioButton;
        RadioButton _lspRadioButton;
        RadioButton _freelanceRadioButton;
        TableLayoutPanel _tableLayoutPanel;

        public StartSettingsPageControl()
        {
            InitializeComponent();
            InitializePictureBox();
        }

        private void InitializePictureBox()
        {
            _pictureBox.Image = ImageResources.news;
        }

        public StartSettings StartSettings
        {
            get { return _startSettings; }
            set
            {
                _startSettings = value;

                // The two arrays are matched by position: freelance to Freelance, LSP to LSP,
                // corporations to Corporations; reordering one array alone swaps the mapping.
                SettingsBinder.DataBindSetting<RssFeedType>(
                    new RadioButton[] { _freelanceRadioButton, _lspRadioButton, _corporationsRadioButton },
                    new RssFeedType[] { RssFeedType.Freelance, RssFeedType.LSP, RssFeedType.Corporations },
                    (ISettingsGroup)_startSettings, "RssFeed");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the picture in column 0 and the label plus the three radio buttons in rows 0 to 3
        /// of column 1; text and sizes come from the control's resources.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StartSettingsPageControl));
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._corporationsRadioButton = new System.Windows.Forms.RadioButton();
            this._instructionsLabel = new System.Windows.Forms.Label();
            this._lspRadioButton = new System.Windows.Forms.RadioButton();
            this._freelanceRadioButton = new System.Windows.Forms.RadioButton();
            this._groupBox.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._tableLayoutPanel);
            resources.ApplyResources(this._groupBox, "_groupBox");
            this._groupBox.Name = "_groupBox";
            this._groupBox.TabStop = false;
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._corporationsRadioButton, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._instructionsLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._lspRadioButton, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._freelanceRadioButton, 1, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _pictureBox
            // 
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;
            // 
            // _corporationsRadioButton
            // 
            resources.ApplyResources(this._corporationsRadioButton, "_corporationsRadioButton");
            this._corporationsRadioButton.Name = "_corporationsRadioButton";
            this._corporationsRadioButton.UseVisualStyleBackColor = true;
            // 
            // _instructionsLabel
            // 
            resources.ApplyResources(this._instructionsLabel, "_instructionsLabel");
            this._instructionsLabel.Name = "_instructionsLabel";
            // 
            // _lspRadioButton
            // 
            resources.ApplyResources(this._lspRadioButton, "_lspRadioButton");
            this._lspRadioButton.Name = "_lspRadioButton";
            this._lspRadioButton.UseVisualStyleBackColor = true;
            // 
            // _freelanceRadioButton
            // 
            resources.ApplyResources(this._freelanceRadioButton, "_freelanceRadioButton");
            this._freelanceRadioButton.Checked = true;
            this._freelanceRadioButton.Name = "_freelanceRadioButton";
            this._freelanceRadioButton.TabStop = true;
            this._freelanceRadioButton.UseVisualStyleBackColor = true;
            // 
            // StartSettingsPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._groupBox);
            this.Name = "StartSettingsPageControl";
            this._groupBox.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
