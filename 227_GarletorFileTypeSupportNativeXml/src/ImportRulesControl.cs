/*
 * A settings page that lets the user either start a filter definition from scratch or import
 * parser rules from an existing file. The Browse button fills the path box, and the import radio
 * button turns the path box and Browse on or off. Save picks an importer by file extension and,
 * for XML, by the dialog's filter index and the user's answer. It then saves the resulting parser
 * settings through the filter definition administrator unless importing failed. The administrator
 * must be assigned before Save, and HasImportError reports how the last import attempt ended.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.AdministrationApi;
using Garletor.Desktop.Common;

namespace Garletor.FileTypeSupport.Native.Xml
{
	public class ImportRulesControl : System.Windows.Forms.UserControl, Garletor.FileTypeSupport.Framework.AdministrationUI.IFilterDefinitionConfiguringControl
	{
		#region Fields
		/// <summary>
		/// Assigned only through the write-only property; it is handed to every importer and to the
		/// parser settings that Save creates.
		/// </summary>
		private IFilterDefinitionAdministrator _FilterDefinitionAdministrator;
		/// <summary>
		/// Cleared at the start of each import in Save and set when an importer throws; the early
		/// return for an empty path leaves the previous value in place.
		/// </summary>
		private Boolean _hasImportError = false;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

	    #endregion
		#region Locals
        /// <summary>
        /// Defines the <see cref="HasImportError"/>.
        /// </summary>
        public bool HasImportError
		{
			get { return _hasImportError; }
		}

        /// <summary>
        /// Defines the <see cref="FilterDefinitionAdministrator"/>.
        /// </summary>
        public IFilterDefinitionAdministrator FilterDefinitionAdministrator
		{
			set { _FilterDefinitionAdministrator = value; }
		}

	    #endregion
		#region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportRulesControl"/> class.
        /// </summary>
		public ImportRulesControl()
		{
			InitializeComponent();

			Icon filterDefinitionIcon = XmlFilterResources.FilterDefinition;
			// The filter definition icon is drawn as a 32 by 32 bitmap in the page's picture box.
			this.pictureBox1.Image = IconUtil.IconToBitmap(filterDefinitionIcon, 32, 32);
			this.saveFileDialogXmlFileType.Filter = Garletor.FileTypeSupport.Framework.AdministrationUI.FileTypes.FilterDefinitionFileFilter;
			// Must run after InitializeComponent; "from scratch" starts checked there, so the path
			// box and Browse start disabled.
			UpdateEnabled();
		}

		#region Private Methods		
		private void UpdateEnabled()
		{
			// Both controls follow the import radio button, so a path can only be typed or browsed
			// while importing is selected.
			this._importTextBox.Enabled = this._browseButton.Enabled = this.radioButtonImport.Checked;
		}
		#endregion

        /// <summary>
        /// If requested, imports settings from a file into the filter definition and saves.
        /// </summary>
		public void Save()
		{	
			if (radioButtonImport.Checked && this._importTextBox.Text.Length == 0)
			{
				MessageBox.Show(XmlFilterResources.MustDefineFilePath, XmlFilterResources.MustDefineFilePathTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (radioButtonImport.Checked)
			{
				_hasImportError = false;
				// The path box text is copied into the open dialog so that every branch below
				// reads the path from there; FilterIndex keeps whatever filter the user last chose
				// while browsing.
				this.openFileDialogImportSettings.FileName = this._importTextBox.Text;
				// import rules selected
				XmlParserSettings parserSettings = new XmlParserSettings();
				parserSettings.FilterDefinitionAdministrator = _FilterDefinitionAdministrator;                       
				try
				{					
					if(this.openFileDialogImportSettings.FileName.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase))
					{
						bool importAsIs = false;
						// On .xml files, filter index 5 imports the file as ITS rules without
						// asking.
						if (openFileDialogImportSettings.FilterIndex == 5)
						{
							importAsIs = true;
						}
						ItsFileImporter itsFile = new ItsFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
						// With filter index 1, the user is asked only if the file holds ITS
						// translate or within-text rules; Yes imports them as ITS, and No falls
						// through to the plain XML importer.
						if (openFileDialogImportSettings.FilterIndex == 1)
						{
							if(itsFile.Rules.TranslateRules.Count > 0 || itsFile.Rules.WithinTextRules.Count > 0)
							{
								DialogResult result = MessageBox.Show(XmlFilterResources.ItsImport, XmlFilterResources.ItsImportTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (result == DialogResult.Cancel)
								{
									return;
								}
								else if (result == DialogResult.Yes)
								{
									importAsIs = true;
								}
							}
						}
						if (importAsIs)
						{
							parserSettings.ParserRules = itsFile.Rules;
							// ITS errors are shown as a warning, but the rules are still used and
							// saved; this branch does not save import metadata.
							if(!String.IsNullOrEmpty(itsFile.ErrorString))
							{
								MessageBox.Show(itsFile.ErrorString, XmlFilterResources.ITSErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
						else
						{
							XmlFileImporter xmlFilter = new XmlFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
							parserSettings.ParserRules = xmlFilter.Rules;
							xmlFilter.XmlImportMetadata.Save();
						}
					}
					else if(this.openFileDialogImportSettings.FileName.EndsWith(".anl", StringComparison.InvariantCultureIgnoreCase))
					{
						AnlFileImporter anlFile = new AnlFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
						parserSettings.ParserRules = anlFile.Rules;
						anlFile.XmlImportMetadata.Save();
					}
					else if(this.openFileDialogImportSettings.FileName.EndsWith(".xsd", StringComparison.InvariantCultureIgnoreCase))
					{
						SchemaFileImporter xsdFile = new SchemaFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
						parserSettings.ParserRules = xsdFile.Rules;
						xsdFile.XmlImportMetadata.Save();
					}
					else if(this.openFileDialogImportSettings.FileName.EndsWith(".ini", StringComparison.InvariantCultureIgnoreCase))
					{
						IniFileImporter iniFile = new IniFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
						// INI import errors are also warnings only; the rules and metadata are
						// still saved.
						if (iniFile.ErrorString != null && iniFile.ErrorString.Length > 0)
						{
							MessageBox.Show(iniFile.ErrorString, XmlFilterResources.IniImportErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						parserSettings.ParserRules = iniFile.Rules;
						iniFile.XmlImportMetadata.Save();
					}
					else if (this.openFileDialogImportSettings.FilterIndex == 1) //any file type
					{
						XmlFileImporter xmlFilter = new XmlFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
						parserSettings.ParserRules = xmlFilter.Rules;
						xmlFilter.XmlImportMetadata.Save();
					}
				}
				catch
				{
					// Any exception from an importer ends up here, so an unreadable file and an
					// unsupported format show the same message and block the save.
					MessageBox.Show(XmlFilterResources.UnsupportedImportFile, XmlFilterResources.UnsupportedImportFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					_hasImportError = true;
				}
				if (!_hasImportError)
				{
					parserSettings.Save();
				}
			}
		}
		#region Windows Form Designer generated code
		private void radioButtonImport_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateEnabled();			
		}


		private void _browseButton_Click_1(object sender, System.EventArgs e)
		{
			// The filter list is reset before each dialog; its position decides FilterIndex, which
			// Save uses to choose how .xml files are imported.
			this.openFileDialogImportSettings.Filter = XmlFilterResources.NewXmlFileTypeImportDialogFilter;
			DialogResult result = openFileDialogImportSettings.ShowDialog(this);
			if (result == DialogResult.Cancel)
			{
				return;
			}
			this._importTextBox.Text = openFileDialogImportSettings.FileName;
		}		

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportRulesControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._importTextBox = new System.Windows.Forms.TextBox();
			this._browseButton = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.radioButtonImport = new System.Windows.Forms.RadioButton();
			this.radioButtonFromScratch = new System.Windows.Forms.RadioButton();
			this.saveFileDialogXmlFileType = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialogImportSettings = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.tableLayoutPanel2);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.radioButtonImport);
			this.groupBox1.Controls.Add(this.radioButtonFromScratch);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._importTextBox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._browseButton, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// _importTextBox
			// 
			resources.ApplyResources(this._importTextBox, "_importTextBox");
			this._importTextBox.Name = "_importTextBox";
			// 
			// _browseButton
			// 
			resources.ApplyResources(this._browseButton, "_browseButton");
			this._browseButton.Name = "_browseButton";
			this._browseButton.UseVisualStyleBackColor = true;
			this._browseButton.Click += new System.EventHandler(this._browseButton_Click_1);
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// radioButtonImport
			// 
			resources.ApplyResources(this.radioButtonImport, "radioButtonImport");
			this.radioButtonImport.Name = "radioButtonImport";
			this.radioButtonImport.UseVisualStyleBackColor = true;
			this.radioButtonImport.CheckedChanged += new System.EventHandler(this.radioButtonImport_CheckedChanged);
			// 
			// radioButtonFromScratch
			// 
			resources.ApplyResources(this.radioButtonFromScratch, "radioButtonFromScratch");
			this.radioButtonFromScratch.Checked = true;
			this.radioButtonFromScratch.Name = "radioButtonFromScratch";
			this.radioButtonFromScratch.TabStop = true;
			this.radioButtonFromScratch.UseVisualStyleBackColor = true;
			// 
			// saveFileDialogXmlFileType
			// 
			resources.ApplyResources(this.saveFileDialogXmlFileType, "saveFileDialogXmlFileType");
			this.saveFileDialogXmlFileType.OverwritePrompt = false;
			// 
			// openFileDialogImportSettings
			// 
			resources.ApplyResources(this.openFileDialogImportSettings, "openFileDialogImportSettings");
			// 
			// ImportRulesControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "ImportRulesControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel2;
        private RadioButton radioButtonFromScratch;
        private RadioButton radioButtonImport;
        private TextBox _importTextBox;
        private Button _browseButton;
        private PictureBox pictureBox1;
		#endregion

		#endregion

        private SaveFileDialog saveFileDialogXmlFileType;
        private OpenFileDialog openFileDialogImportSettings;
        private Label label1;
    }
}
