using Garletor.MultiTerm.Convert.Wizard;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace Garletor.MultiTerm.Convert.Plugins.Tbx.Gui
{
	/// <summary>
	/// Wizard page for choosing whether the input file is validated against a schema and which
	/// schema file to use.
	/// </summary>
	[HelpAttribute(130, @"MTMultiTerm_Convert_Wizard_Specify_Validation_Schema")]
    public class OptionsPluginPage : WizardPage
	{
        private TbxToMtiX _Parent;
        private System.ComponentModel.IContainer components;
        private TextBox txtXsd;
		private CheckBox chkXsd;
		private Button cmdBrowseXsd;

		public OptionsPluginPage(TbxToMtiX parent)
		{
			InitializeComponent();
			this._Parent = parent;
			Utility.Localization.AddLocalizableForm(this);
		}
	
		/// <summary>
		/// Initialize this page
		/// </summary>
        public override void Init()
        {
            base.Init();
			Title = Utility.Localization.GetString("optionsPageTitle");
			Description = Utility.Localization.GetString("optionsPageDescription");
        }

		public override void OnShow()
		{
			base.OnShow();
			// Re-enable the back button - we can go back and re-select a new option
			WizardController.EnableButtons(WizardButtons.Back, true);
			// The boxes are filled from the stored options each time the page is shown, which
			// replaces the designer's default path.
			this.txtXsd.Text = _Parent.Options.XsdFile;
			this.chkXsd.Checked = _Parent.Options.Validate;
		}

        public override bool OnNext()
        {
            // Any errors open, hand control over to the UI again
            string errs = ValidateOptions();
            if (errs != null)
            {
                MessageBox.Show(errs, WizardController.Title);
                return false;
            }
            // It's all OK, so set the options object and we can move on
            _Parent.Options.Validate = this.chkXsd.Checked;
            _Parent.Options.XsdFile = this.txtXsd.Text;
            _Parent.InitReader();
            _Parent.ValidateInputFile();
            return true;
        }

        /// <summary>
        /// Validate the form entries. Returns the appropriate error string if invalid, or null if no validation issues found
        /// </summary>
        /// <returns></returns>
        private string ValidateOptions()
        {
            // The schema path is checked only when validation is ticked. An empty path gets its
            // own "not specified" message instead of an empty file name in the error text.
            if (this.chkXsd.Checked)
            {
                if (!File.Exists(this.txtXsd.Text))
                {
                    if (string.IsNullOrEmpty(this.txtXsd.Text))
                    {
                        return string.Format(Utility.Localization.GetString("ErrorMissingFile"), Utility.Localization.GetString("fileNotSpecified"));
                    }
                    return string.Format(Utility.Localization.GetString("ErrorMissingFile"), this.txtXsd.Text);
                }
            }

            return null;
        }
        /// <summary>
        /// Let the user browse for a schema file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdBrowseXsd_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Utility.Localization.GetString("schemaFileFilter");
            dlg.DefaultExt = "xsd";
            if (DialogResult.OK == dlg.ShowDialog())
            {
                this.txtXsd.Text = dlg.FileName;
            }
        }

		/// <summary>
		/// If this checkbox is cleared, we'll disable the fields to enter the schema
		/// file here.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkXsd_CheckedChanged(object sender, System.EventArgs e)
		{
			// The path box and the browse button are enabled only while validation is ticked.
			if (this.chkXsd.Checked)
			{
				this.txtXsd.Enabled = true;
				this.cmdBrowseXsd.Enabled = true;
			}
			else
			{
				this.txtXsd.Enabled = false;
				this.cmdBrowseXsd.Enabled = false;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtXsd = new System.Windows.Forms.TextBox();
			this.chkXsd = new System.Windows.Forms.CheckBox();
			this.cmdBrowseXsd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// txtXsd
			//
			this.txtXsd.Enabled = false;
			this.txtXsd.Location = new System.Drawing.Point(49, 40);
			this.txtXsd.Name = "txtXsd";
			this.txtXsd.Size = new System.Drawing.Size(414, 20);
			this.txtXsd.TabIndex = 1;
			this.txtXsd.Text = "C:\\Projects\\Morgan\\Tbx\\Testdata\\Tbx.xsd";
			//
			// chkXsd
			//
			this.chkXsd.AutoSize = true;
			this.chkXsd.Location = new System.Drawing.Point(49, 17);
			this.chkXsd.Name = "chkXsd";
			this.chkXsd.Size = new System.Drawing.Size(257, 17);
			this.chkXsd.TabIndex = 0;
			this.chkXsd.Text = "&Validate document against this schema (.xsd file):";
			this.chkXsd.UseVisualStyleBackColor = true;
			this.chkXsd.CheckedChanged += new System.EventHandler(this.chkXsd_CheckedChanged);
			//
			// cmdBrowseXsd
			//
			this.cmdBrowseXsd.Enabled = false;
			this.cmdBrowseXsd.Location = new System.Drawing.Point(469, 40);
			this.cmdBrowseXsd.Name = "cmdBrowseXsd";
			this.cmdBrowseXsd.Size = new System.Drawing.Size(24, 20);
			this.cmdBrowseXsd.TabIndex = 2;
			this.cmdBrowseXsd.Text = "...";
			this.cmdBrowseXsd.UseVisualStyleBackColor = true;
			this.cmdBrowseXsd.Click += new System.EventHandler(this.cmdBrowseXsd_Click);
			//
			// OptionsPluginPage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtXsd);
			this.Controls.Add(this.chkXsd);
			this.Controls.Add(this.cmdBrowseXsd);
			this.Name = "OptionsPluginPage";
			this.Size = new System.Drawing.Size(600, 285);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
    }
}
