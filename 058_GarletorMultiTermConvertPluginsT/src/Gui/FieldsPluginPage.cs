using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using Garletor.MultiTerm.Convert.Wizard;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using TermbaseDefinition = Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.Tbx.Gui
{
    /// <summary>
    /// Wizard page that lets the user set each descriptive field's data type and an optional target
    /// name. Edits are held in two tables keyed by field label and written back to the definition
    /// only when Next is pressed.
    /// </summary>
    [HelpAttribute(131, @"MTMultiTerm_Convert_Wizard_Specifying_Field_Types")]
    public class FieldsPluginPage : WizardPage
    {
        private TbxToMtiX thisParent;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Maps field label to the FieldTypes value currently chosen on this page. FillFieldList
		/// rebuilds it on every show.
		/// </summary>
		private Hashtable fieldTypes = new Hashtable();
		/// <summary>
		/// Maps field label to the renamed label. A null value means the field keeps its own name.
		/// </summary>
		private Hashtable fieldRenames = new Hashtable();
        private ListBox lstFields;
        private GroupBox grpFieldTypes;
        private Label lblFields;
        private RadioButton optBoolean;
        private RadioButton optNumber;
        private RadioButton optDateTime;
        private RadioButton optMultimediaFile;
        private RadioButton optPicklist;
        private RadioButton optText;
        private Label lblTargetName;
        private TextBox txtTargetName;

        public FieldsPluginPage(TbxToMtiX parent)
        {
            this.thisParent = parent;
            InitializeComponent();
            Utility.Localization.AddLocalizableForm(this);
        }	
	
        public override void Init()
        {
            base.Init();
			Title = Utility.Localization.GetString("fieldsPageTitle");
            Description = Utility.Localization.GetString("fieldsPageDescription");
        }

		public override void OnShow()
		{
			base.OnShow();
			// Load the form elements with the information
			FillFieldList();
			// Selecting the first row raises SelectedIndexChanged, which enables the type group
			// and loads that field's type and name. With an empty list both stay disabled.
			if (lstFields.Items.Count > 0)
			{
				lstFields.SelectedIndex = 0;
			}
            // Just return if there are no target names defined
            if (thisParent.Definition.TargetFieldNames.Count == 0)
            {
                return;
            }
			// A new menu is built on every show, so the rename targets always match the current
			// TargetFieldNames list.
			ContextMenu targetMenu = new ContextMenu();
			// This first entry is disabled and acts only as a heading for the list of targets.
			MenuItem titleItem = new MenuItem("Rename field to:");
			titleItem.Enabled = false;
			targetMenu.MenuItems.Add(titleItem);

			MenuItem item = new MenuItem((string)thisParent.Definition.TargetFieldNames[0], new EventHandler(this.RenameFromMenu));
			// BarBreak starts a new column at the first real target, so the targets sit beside the
			// heading instead of below it.
			item.BarBreak = true;
			targetMenu.MenuItems.Add(item);
			for (int i = 1; i < thisParent.Definition.TargetFieldNames.Count; i++)
			{
				item = new MenuItem((string)thisParent.Definition.TargetFieldNames[i], new EventHandler(this.RenameFromMenu));
				targetMenu.MenuItems.Add(item);
			}
			lstFields.ContextMenu = targetMenu;
		}

        /// <summary>
        /// Copies the types and names chosen here into AllFields. A label that is missing from
        /// fieldTypes unboxes null and throws, so the tables must cover every field in AllFields.
        /// </summary>
        public override bool OnNext()
        {
            // Commit types to definition
            TermbaseDefinition.Builder definitionBuilder = thisParent.DefinitionBuilder;
            foreach (DescriptiveField field in thisParent.Definition.AllFields)
            {
                // The cast needs the label to be present. FillFieldList makes sure of this by
                // rebuilding AllFields from the same collection that fills the tables.
                field.Type = (FieldTypes)fieldTypes[field.Label];
				// Commit name to definition
				field.RenamedLabel = (string)fieldRenames[field.Label];
            }

            return true;
        }

        /// <summary>
        /// Fill the list of term fields from the file header
        /// </summary>
        private void FillFieldList()
        {
            lstFields.Items.Clear();
            fieldTypes.Clear();
			// Clear the rename list too as we refresh the list above - this
			// means all our type and rename settings are cleared out each time
			// we re-list, otherwise we'll keep adding data forever and
			// eat up more memory and slow everything down
			fieldRenames.Clear();
			// We need to ensure that the list of fieldtypes are the same as the defined fields, otherwise we
			// will get out of sync. Always add them to the list of descriptive fields each time we refresh
			// the list
			if (thisParent.Definition.AllFields != null)
			{
				// Merges the fields read from the document into the builder's collection. New
				// labels are added as they are, and known labels take the document's type, name
				// and any picklist values not already held.
				DescriptiveFields fields = thisParent.Definition.AllFields;
				foreach (DescriptiveField docField in fields)
				{
					if (thisParent.DefinitionBuilder.DescriptiveFields[docField.Label] == null)
					{
						thisParent.DefinitionBuilder.DescriptiveFields.Add(docField);
					}
					else
					{
						// Aha - this is the trick - even though we have no unique identifier link from
						// the fields we extract from the document and put into all fields list, we will
						// have done so in exactly the same order as enumerating the descriptive fields, so
						// we can guarantee that if we get through the list twice, the order will be the same
						// and we can just assign the right type
						DescriptiveField field = thisParent.DefinitionBuilder.DescriptiveFields[docField.Label];
						field.Type = docField.Type;
						field.RenamedLabel = docField.RenamedLabel;
						// Each time we pick up a page we will want to do this only
						// for picklist fields and will want to do it once only
						if (FieldTypes.Picklist == docField.Type)
						{
							// Values already present are skipped, so showing the page again never
							// adds duplicate picklist entries.
							foreach (string fieldVal in docField.PicklistValues)
							{
								// If we've already added this value in a previous session, don't
								// add it again
								if (!field.PicklistValues.Contains(fieldVal))
								{
									field.PicklistValues.Add(fieldVal);
								}
							}
						}
					}
				}
			}


			// Now add the descriptive fields to the form list
			foreach (DescriptiveField f in thisParent.DefinitionBuilder.DescriptiveFields)
			{
				// The list, fieldTypes and fieldRenames are all filled from the same loop. This
				// keeps all three on the same set of labels, and a duplicate label would make
				// Hashtable.Add throw.
				lstFields.Items.Add(f.Label);
				fieldTypes.Add(f.Label, f.Type);
				// Now rename the field
				fieldRenames.Add(f.Label, f.RenamedLabel);
            }

			// We do this at the end because this is only visible after having
			// gone through the conversion process. Also, on the first time
			// through, it will mean a duplication of some of the fields as
			// the defined fields only do a shallow clone and do not copy the
			// picklist values when making a copy of the collection.
			thisParent.Definition.AllFields = new DescriptiveFields(thisParent.DefinitionBuilder.DescriptiveFields);

        }

        /// <summary>
        /// Find the given node
        /// </summary>
        /// <param name="list"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private XmlNode FindNode(XmlNodeList list, string name)
        {
            foreach (XmlNode n in list)
            {
                if (name == n.Name)
                {
                    return n;
                }
            }

            return null;
        }

		private void lstFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			grpFieldTypes.Enabled = lstFields.SelectedItems.Count > 0;
			txtTargetName.Enabled = lstFields.SelectedItems.Count > 0;
			// No field is selected while the list is being cleared or is empty, so there is
			// nothing to load.
			if (lstFields.SelectedItem == null)
				return;

			switch((FieldTypes)fieldTypes[lstFields.SelectedItem.ToString()])
			{
				case FieldTypes.Text:
					optText.Checked = true;
					break;
				case FieldTypes.Picklist:
					optPicklist.Checked = true;
					break;
				case FieldTypes.MultimediaFile:
					optMultimediaFile.Checked = true;
					break;
				case FieldTypes.Boolean:
					optBoolean.Checked = true;
					break;
				case FieldTypes.DateTime:
					optDateTime.Checked = true;
					break;
				case FieldTypes.Number:
					optNumber.Checked = true;
					break;
			}
			// Setting the text raises TextChanged, which stores the text back; an empty string stores
			// the field's own label.
			txtTargetName.Text = (string)fieldRenames[lstFields.SelectedItem.ToString()];
		}
		private void RenameFromMenu(Object sender, System.EventArgs args)
		{
			MenuItem item = (MenuItem)sender;
			txtTargetName.Text = item.Text;
		}

		private void optPicklist_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				// Each radio handler writes for the selected field, so it depends on the group
				// being enabled only while a field is selected.
				fieldTypes[lstFields.SelectedItem.ToString()] = FieldTypes.Picklist;
			}
		}

		private void optText_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				fieldTypes[lstFields.SelectedItem.ToString()] = FieldTypes.Text;
			}
		}

		private void optMultimediaFile_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				fieldTypes[lstFields.SelectedItem.ToString()] = FieldTypes.MultimediaFile;
			}
		}

		private void optBoolean_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				fieldTypes[lstFields.SelectedItem.ToString()] = FieldTypes.Boolean;
			}
		}

		private void optDateTime_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				fieldTypes[lstFields.SelectedItem.ToString()] = FieldTypes.DateTime;
			}
		}

		private void optNumber_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				fieldTypes[lstFields.SelectedItem.ToString()] = FieldTypes.Number;
			}
		}

		private void txtTargetName_TextChanged(object sender, System.EventArgs e)
		{
			if (lstFields.SelectedItem == null)
				return;
			// An empty box stores the field's own label, so clearing the text removes a rename that
			// is already stored and the field keeps its own name.
			if ("" != txtTargetName.Text)
			{
				// Rename the field in the hash
				fieldRenames[lstFields.SelectedItem.ToString()] = txtTargetName.Text;
			}
			else
			{
				fieldRenames[lstFields.SelectedItem.ToString()] = lstFields.SelectedItem.ToString();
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
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstFields = new System.Windows.Forms.ListBox();
			this.grpFieldTypes = new System.Windows.Forms.GroupBox();
			this.optBoolean = new System.Windows.Forms.RadioButton();
			this.optNumber = new System.Windows.Forms.RadioButton();
			this.optDateTime = new System.Windows.Forms.RadioButton();
			this.optMultimediaFile = new System.Windows.Forms.RadioButton();
			this.optPicklist = new System.Windows.Forms.RadioButton();
			this.optText = new System.Windows.Forms.RadioButton();
			this.lblFields = new System.Windows.Forms.Label();
			this.lblTargetName = new System.Windows.Forms.Label();
			this.txtTargetName = new System.Windows.Forms.TextBox();
			this.grpFieldTypes.SuspendLayout();
			this.SuspendLayout();
			//
			// lstFields
			//
			this.lstFields.FormattingEnabled = true;
			this.lstFields.Location = new System.Drawing.Point(69, 44);
			this.lstFields.Name = "lstFields";
			this.lstFields.Size = new System.Drawing.Size(203, 225);
			this.lstFields.TabIndex = 1;
			this.lstFields.SelectedIndexChanged += new System.EventHandler(this.lstFields_SelectedIndexChanged);
			//
			// grpFieldTypes
			//
			this.grpFieldTypes.Controls.Add(this.optBoolean);
			this.grpFieldTypes.Controls.Add(this.optNumber);
			this.grpFieldTypes.Controls.Add(this.optDateTime);
			this.grpFieldTypes.Controls.Add(this.optMultimediaFile);
			this.grpFieldTypes.Controls.Add(this.optPicklist);
			this.grpFieldTypes.Controls.Add(this.optText);
			this.grpFieldTypes.Enabled = false;
			this.grpFieldTypes.Location = new System.Drawing.Point(324, 40);
			this.grpFieldTypes.Name = "grpFieldTypes";
			this.grpFieldTypes.Size = new System.Drawing.Size(203, 171);
			this.grpFieldTypes.TabIndex = 2;
			this.grpFieldTypes.TabStop = false;
			this.grpFieldTypes.Text = "Field Types";
			//
			// optBoolean
			//
			this.optBoolean.AutoSize = true;
			this.optBoolean.Location = new System.Drawing.Point(20, 92);
			this.optBoolean.Name = "optBoolean";
			this.optBoolean.Size = new System.Drawing.Size(84, 17);
			this.optBoolean.TabIndex = 3;
			this.optBoolean.TabStop = true;
			this.optBoolean.Text = "B&oolean flag";
			this.optBoolean.UseVisualStyleBackColor = true;
			this.optBoolean.CheckedChanged += new System.EventHandler(this.optBoolean_CheckedChanged);
			//
			// optNumber
			//
			this.optNumber.AutoSize = true;
			this.optNumber.Location = new System.Drawing.Point(20, 138);
			this.optNumber.Name = "optNumber";
			this.optNumber.Size = new System.Drawing.Size(62, 17);
			this.optNumber.TabIndex = 5;
			this.optNumber.TabStop = true;
			this.optNumber.Text = "N&umber";
			this.optNumber.UseVisualStyleBackColor = true;
			this.optNumber.CheckedChanged += new System.EventHandler(this.optNumber_CheckedChanged);
			//
			// optDateTime
			//
			this.optDateTime.AutoSize = true;
			this.optDateTime.Location = new System.Drawing.Point(20, 115);
			this.optDateTime.Name = "optDateTime";
			this.optDateTime.Size = new System.Drawing.Size(76, 17);
			this.optDateTime.TabIndex = 4;
			this.optDateTime.TabStop = true;
			this.optDateTime.Text = "&Date/Time";
			this.optDateTime.UseVisualStyleBackColor = true;
			this.optDateTime.CheckedChanged += new System.EventHandler(this.optDateTime_CheckedChanged);
			//
			// optMultimediaFile
			//
			this.optMultimediaFile.AutoSize = true;
			this.optMultimediaFile.Location = new System.Drawing.Point(20, 69);
			this.optMultimediaFile.Name = "optMultimediaFile";
			this.optMultimediaFile.Size = new System.Drawing.Size(91, 17);
			this.optMultimediaFile.TabIndex = 2;
			this.optMultimediaFile.TabStop = true;
			this.optMultimediaFile.Text = "&Multimedia file";
			this.optMultimediaFile.UseVisualStyleBackColor = true;
			this.optMultimediaFile.CheckedChanged += new System.EventHandler(this.optMultimediaFile_CheckedChanged);
			//
			// optPicklist
			//
			this.optPicklist.AutoSize = true;
			this.optPicklist.Location = new System.Drawing.Point(20, 46);
			this.optPicklist.Name = "optPicklist";
			this.optPicklist.Size = new System.Drawing.Size(58, 17);
			this.optPicklist.TabIndex = 1;
			this.optPicklist.TabStop = true;
			this.optPicklist.Text = "&Picklist";
			this.optPicklist.UseVisualStyleBackColor = true;
			this.optPicklist.CheckedChanged += new System.EventHandler(this.optPicklist_CheckedChanged);
			//
			// optText
			//
			this.optText.AutoSize = true;
			this.optText.Location = new System.Drawing.Point(20, 23);
			this.optText.Name = "optText";
			this.optText.Size = new System.Drawing.Size(46, 17);
			this.optText.TabIndex = 0;
			this.optText.TabStop = true;
			this.optText.Text = "&Text";
			this.optText.UseVisualStyleBackColor = true;
			this.optText.CheckedChanged += new System.EventHandler(this.optText_CheckedChanged);
			//
			// lblFields
			//
			this.lblFields.AutoSize = true;
			this.lblFields.Location = new System.Drawing.Point(67, 21);
			this.lblFields.Name = "lblFields";
			this.lblFields.Size = new System.Drawing.Size(37, 13);
			this.lblFields.TabIndex = 0;
			this.lblFields.Text = "&Fields:";
			//
			// lblTargetName
			//
			this.lblTargetName.AutoSize = true;
			this.lblTargetName.Location = new System.Drawing.Point(327, 224);
			this.lblTargetName.Name = "lblTargetName";
			this.lblTargetName.Size = new System.Drawing.Size(92, 13);
			this.lblTargetName.TabIndex = 3;
			this.lblTargetName.Text = "T&arget field name:";
			//
			// txtTargetName
			//
			this.txtTargetName.Location = new System.Drawing.Point(330, 240);
			this.txtTargetName.Name = "txtTargetName";
			this.txtTargetName.Size = new System.Drawing.Size(203, 20);
			this.txtTargetName.TabIndex = 5;
			this.txtTargetName.TextChanged += new System.EventHandler(this.txtTargetName_TextChanged);
			//
			// FieldsPluginPage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtTargetName);
			this.Controls.Add(this.lblTargetName);
			this.Controls.Add(this.lblFields);
			this.Controls.Add(this.grpFieldTypes);
			this.Controls.Add(this.lstFields);
			this.Name = "FieldsPluginPage";
			this.Size = new System.Drawing.Size(600, 285);
			this.grpFieldTypes.ResumeLayout(false);
			this.grpFieldTypes.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
