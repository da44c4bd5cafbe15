using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Wizard;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet.Gui
{
	/// <summary>
	/// Header Page
	/// </summary>
	[Help(109, "MTMultiTerm_Convert_Wizard_Specify_column_Headers")]
	internal class HeaderPluginPage : WizardPage
	{
		private System.Windows.Forms.Panel panel1;//container panel
		private System.Windows.Forms.Label label1;//label
		private System.Windows.Forms.ListBox headerFieldsList;//List of header fields parsed from the Excel file
		private System.Windows.Forms.ComboBox localeCombo;//Combo for selecting Index locale
		private System.Windows.Forms.ComboBox fieldTypeCombo;//Combo for selecting Descriptive field type
		private System.Windows.Forms.RadioButton descriptiveRadio;//Descriptive radio button
		private System.Windows.Forms.RadioButton indexRadio;//Index radio button

        private System.Windows.Forms.Panel panel2;//container panel for the second area
        private SpreadSheetToMtiX parent;//link to the parent wizard
        private System.Windows.Forms.RadioButton IdRadio;
        private int conceptIdIndex = -1;

		public HeaderPluginPage(SpreadSheetToMtiX parent)
		{
			//Link to the parent, so we could fill in the data about the fields
			this.parent = parent;

			//initilize the designer
            InitializeComponent();

			//get some strings from the locanization file
			Localization.AddLocalizableForm(this);
		}

		#region WizardPage overrides

		/// <summary>
		/// Initializes the page
		/// </summary>
		public override void Init()
		{
			base.Init ();

			Title		= Localization.GetString("headerPageTitle");
			Description	= Localization.GetString("headerPageDescription");

			FillLanguageCombo();
		}

		/// <summary>
		/// Called when the page is shown
		/// </summary>
		public override void OnShow()
		{
			base.OnShow ();
			
			// The parent runs first so the list and Definition.Fields can be set up before the
			// first row gets selected.
			parent.OnHeaderPageShow();

			//work around to select default fields
			headerFieldsList.SelectedIndex = 0;

			// A locale and a field type are preselected so that a column switched to index or
			// descriptive never takes an empty locale or a -1 type.
			if (localeCombo.SelectedIndex == -1)
				localeCombo.SelectedIndex = 0;
			if (fieldTypeCombo.SelectedIndex == -1)
				fieldTypeCombo.SelectedIndex = 0;
		}

		/// <summary>
		/// Called when the Next button is hit
		/// </summary>
		/// <returns>false if we should stay on the page</returns>
		public override bool OnNext()
		{
			// The fields are validated against the list before the wizard can move on. An invalid
			// name keeps the user on the page without a message here.
			SpreadSheetDefinition.PreCreateResult res = parent.Definition.PreCreate(headerFieldsList.Items);
			
			if (res == SpreadSheetDefinition.PreCreateResult.InvalidFieldName)
				return false;//invalid field name - stay on the page

            if (res == SpreadSheetDefinition.PreCreateResult.NoIndex)
			{
				MessageBox.Show(Localization.GetString("oneIndexError"), WizardController.Title);
				return false; //stay on the page
			}
            // The concept ID column is always handed to the parent, so a column unchecked
            // since an earlier Next (-1) clears the parent's value too.
            parent.ConceptIdIndex = conceptIdIndex; 
			return true;
		}

		#endregion

        public ListBox HeaderList
        {
            get { return headerFieldsList; }
        }

		#region IDEStuff1

		/// <summary>
		/// IDE stuff
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.headerFieldsList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
            this.IdRadio = new System.Windows.Forms.RadioButton();
            this.localeCombo = new System.Windows.Forms.ComboBox();
			this.fieldTypeCombo = new System.Windows.Forms.ComboBox();
			this.descriptiveRadio = new System.Windows.Forms.RadioButton();
			this.indexRadio = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.headerFieldsList);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(14, 7);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(225, 271);
			this.panel1.TabIndex = 0;
			// 
			// headerFieldsList
			// 
			this.headerFieldsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.headerFieldsList.Location = new System.Drawing.Point(0, 16);
			this.headerFieldsList.Name = "headerFieldsList";
			this.headerFieldsList.Size = new System.Drawing.Size(225, 251);
			this.headerFieldsList.TabIndex = 1;
            this.headerFieldsList.SelectedIndexChanged += new System.EventHandler(this.headerFieldsList_SelectedIndexChanged);

			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(225, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Header fields:";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.IdRadio);
			this.panel2.Controls.Add(this.localeCombo);
			this.panel2.Controls.Add(this.fieldTypeCombo);
			this.panel2.Controls.Add(this.descriptiveRadio);
			this.panel2.Controls.Add(this.indexRadio);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(239, 7);
			this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(347, 271);
			this.panel2.TabIndex = 1;
            
            // 
            // IdRadio
            // 
            this.IdRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.IdRadio.Location = new System.Drawing.Point(16, 212);
            this.IdRadio.Name = "IdRadio";
            this.IdRadio.Size = new System.Drawing.Size(240, 24);
            this.IdRadio.TabIndex = 6;
            this.IdRadio.Text = "&Concept Id";
            this.IdRadio.CheckedChanged += new System.EventHandler(this.IdRadio_CheckedChanged);
			// 
			// localeCombo
			// 
			this.localeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.localeCombo.Items.AddRange(new object[] {"EN", "DE", "FR"});
			this.localeCombo.Location = new System.Drawing.Point(32, 40);
			this.localeCombo.Name = "localeCombo";
			this.localeCombo.Size = new System.Drawing.Size(240, 21);
			this.localeCombo.TabIndex = 1;
			this.localeCombo.SelectedIndexChanged += new System.EventHandler(this.localeCombo_SelectedIndexChanged);
			// 
			// fieldTypeCombo
			// 
			this.fieldTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fieldTypeCombo.Items.AddRange(new object[] {"Text", "Number", "Boolean", "Date", "Picklist", "Multimedia File"});
			this.fieldTypeCombo.Location = new System.Drawing.Point(32, 138);
			this.fieldTypeCombo.Name = "fieldTypeCombo";
			this.fieldTypeCombo.Size = new System.Drawing.Size(240, 21);
			this.fieldTypeCombo.TabIndex = 4;
			this.fieldTypeCombo.SelectedIndexChanged += new System.EventHandler(this.fieldTypeCombo_SelectedIndexChanged);
			// 
			// descriptiveRadio
			// 
			this.descriptiveRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.descriptiveRadio.Location = new System.Drawing.Point(16, 114);
			this.descriptiveRadio.Name = "descriptiveRadio";
			this.descriptiveRadio.Size = new System.Drawing.Size(240, 24);
			this.descriptiveRadio.TabIndex = 3;
			this.descriptiveRadio.Text = "&Descriptive field";
			this.descriptiveRadio.CheckedChanged += new System.EventHandler(this.descriptiveRadio_CheckedChanged);
			// 
			// indexRadio
			// 
			this.indexRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.indexRadio.Location = new System.Drawing.Point(16, 16);
			this.indexRadio.Name = "indexRadio";
			this.indexRadio.Size = new System.Drawing.Size(240, 24);
			this.indexRadio.TabIndex = 0;
			this.indexRadio.Text = "&Index field";
			this.indexRadio.CheckedChanged += new System.EventHandler(this.indexRadio_CheckedChanged);
			// 
			// HeaderPluginPage
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "HeaderPluginPage";
			this.Padding = new System.Windows.Forms.Padding(14, 7, 14, 7);
			this.Size = new System.Drawing.Size(600, 285);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region IDEStuff2

        /// <summary>
        /// ListBox SelectedIndexChanged event handler
        /// </summary>
		private void headerFieldsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			object field = GetCurrentField();

			if (field == null)
				return;

			if (field.GetType().ToString() == typeof(DescriptiveField).ToString())
			{
				//it is a descriptive field - initializes the descriptive field properties
                if (headerFieldsList.SelectedIndex == conceptIdIndex) 
                {
                    this.IdRadio.Checked = true; 
                }
                else
                {
				this.descriptiveRadio.Checked = true;
				// The combo items must stay in the same order as the FieldTypes enum values,
				// because the selected position is cast directly to and from the enum.
				this.fieldTypeCombo.SelectedIndex = (int)((DescriptiveField)field).Type;
				}
			}
			else
				//it is an index field - initializes the Index controls
			{
				this.indexRadio.Checked = true;
				// FindStringExact returns -1 if the stored locale is not in the combo, and that
				// leaves nothing selected.
				this.localeCombo.SelectedIndex = this.localeCombo.FindStringExact(((Index)field).Locale);
			}

			//enables/disables controls depending on the field type
			EnableControls();

			//check if we are loaded from session file (disable changing index/descriptive)
            if (parent.ConversionDefinition.LoadFromSession)
			{
				// For a session that was reloaded, only the current kind stays enabled, so the
				// index/descriptive choice of a column can't be changed.
				this.descriptiveRadio.Enabled = descriptiveRadio.Checked;
				this.indexRadio.Enabled = indexRadio.Checked;
			}
		}

		/// <summary>
		/// indexRadio CheckedChanged event handler
		/// </summary>
		private void indexRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();

			//get the definition of the current field and initialize it as an Index
			int localCurrentIndex = headerFieldsList.SelectedIndex;
			// Each radio's CheckedChanged also fires on the button being unchecked. The write
			// below only happens for the checked button, so a column gets exactly one new
			// definition per switch.
			string fieldName = (string)headerFieldsList.SelectedItem;

			if (indexRadio.Checked)
				parent.Definition.Fields[localCurrentIndex] = new Index(fieldName, localeCombo.Text);
		}

		/// <summary>
		/// descriptiveRadio CheckedChanged event handler
		/// </summary>
		private void descriptiveRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();

			//get the definition of the current field and initialize it as an DescriptiveField
			int localCurrentIndex = headerFieldsList.SelectedIndex;
			string fieldName = (string)headerFieldsList.SelectedItem;

			if (descriptiveRadio.Checked)
			{
				DescriptiveField df = new DescriptiveField(fieldName);
				// The cast depends on the combo order matching FieldTypes. With no selection, the
				// -1 index becomes an enum value outside the list.
				df.Type = (Builders.TermbaseDefinition.FieldTypes)fieldTypeCombo.SelectedIndex;

				parent.Definition.Fields[localCurrentIndex] = df;
			}
		}

		/// <summary>
		/// IdRadio CheckedChanged event handler
		/// </summary>
		private void IdRadio_CheckedChanged(object sender, System.EventArgs e)
        {
			EnableControls();

			//get the definition of the current field and initialize it as an DescriptiveField
			int localCurrentIndex = headerFieldsList.SelectedIndex;
			string fieldName = (string)headerFieldsList.SelectedItem;

            if (IdRadio.Checked)
            {
				DescriptiveField df = new DescriptiveField(fieldName);
                df.Type = Builders.TermbaseDefinition.FieldTypes.Number;
				parent.Definition.Fields[localCurrentIndex] = df;
                conceptIdIndex = localCurrentIndex;
            }
            else
            {
                // When this radio is unchecked, the remembered index is cleared only if it points
                // at the selected column, so unchecking it on another row leaves the concept ID
                // choice in place.
                if (conceptIdIndex == localCurrentIndex)
                {
                    conceptIdIndex = -1; 
                }
            }
        }

		/// <summary>
		/// Enables/Disables controls depending on the field type
		/// </summary>
        private void EnableControls()
        {
            fieldTypeCombo.Enabled = descriptiveRadio.Checked;
            localeCombo.Enabled = indexRadio.Checked;
        }

		/// <summary>
		/// localeCombo SelectedIndexChanged event handler
		/// </summary>
		private void localeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This can run while the list has no selection, and then the field lookup uses index
			// -1.
			object field = GetCurrentField();

			//if it is an index, Fill its locale
			if (field.GetType().ToString() == typeof(Index).ToString())
			{
				Index index = (Index)field;
				index.Locale = localeCombo.Text;
			}

		}

		/// <summary>
		/// fieldTypeCombo SelectedIndexChanged event handler
		/// </summary>
		private void fieldTypeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			object field = GetCurrentField();
			//if it is a DescriptiveField, Fill its FieldType
			if (field.GetType().ToString() == typeof(DescriptiveField).ToString())
			{
				DescriptiveField df = (DescriptiveField)field;
				df.Type = (Builders.TermbaseDefinition.FieldTypes)fieldTypeCombo.SelectedIndex;
			}

			EnableControls();
		}
		#endregion

		#region Privates

		/// <summary>
		/// Returns the current definition object
		/// </summary>
		/// <returns>Current field</returns>
		private object GetCurrentField()
		{
			//get the definition of the current field
			int localCurrentIndex = headerFieldsList.SelectedIndex;
			return parent.Definition.Fields[localCurrentIndex];
		}

		/// <summary>
		/// Fills the language combo from the localization info file
		/// </summary>
		private void FillLanguageCombo()
		{
            localeCombo.Items.Clear();

			// Locales maps each display name to its ISO code. Each name is added only once, so if
			// two languages share a display name, the first one wins.
			parent.Definition.Locales.Clear();

			//Fill the language combo
			foreach (DrarovexLanguage language in LanguageHelper.Languages)
			{
				localeCombo.Items.Add(language.DisplayName);
				string locale = language.IsoCode;

				//Fill the locale HashTable (display name -> locale)
				if (!parent.Definition.Locales.Contains(language.DisplayName))
					parent.Definition.Locales.Add(language.DisplayName, locale);
			}

			// The combo is sorted after it is filled. Combo positions are therefore alphabetical,
			// not in the order of LanguageHelper.Languages.
			this.localeCombo.Sorted = true;
		}

		#endregion

		private enum FieldTypes
		{
			Index = 0,
			DescriptiveField = 1,
		}

	}
}
