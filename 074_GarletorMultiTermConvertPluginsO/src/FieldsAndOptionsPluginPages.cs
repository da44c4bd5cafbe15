/*
 * Two wizard pages for an OLIF conversion share one parent object (`_Parent`) and its `Options`
 * and `Definition`. `OptionsPluginPage` validates and stores the schema path, the
 * termbase-definition path, the concept-index flag and the default user, then calls the parent's
 * `InitReader`. When definition analysis is ticked, it also scans the `.xdt` file into
 * `Definition.TargetFieldNames` and `TargetIndexNames`. `FieldsPluginPage` merges
 * `Definition.AllFields` into the builder's `DescriptiveFields` and lists every label. It keeps
 * the user's chosen type and target name for each label in two hashtables, and copies them back
 * onto `Definition.AllFields` on Next. When target field names are present, the field list gets a
 * context menu that fills in the target name.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Collections;

using Garletor.MultiTerm.Convert.Builders;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Wizard;

namespace Garletor.MultiTerm.Convert.Plugins.Olif
{
  namespace Gui
  {
    ///<summary>Configuration of field processing</summary>
#pragma warning disable 1591
    [Garletor.MultiTerm.Convert.Wizard.HelpAttribute(131, "MTMultiTerm_Convert_Wizard_Specifying_Field_Types")]
    public class FieldsPluginPage : Garletor.MultiTerm.Convert.Wizard.WizardPage
    {
      // this is the reference to the page director
      private Olif2MtiX _Parent;

      // designer components
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// The selected item's text, which is a field label, is the key into both `_FieldTypes` and
      /// `_FieldRenames`.
      /// </summary>
      private System.Windows.Forms.ListBox lstFields;
      private System.Windows.Forms.GroupBox grpFieldTypes;
      private System.Windows.Forms.Label lblFields;
      /// <summary>
      /// The six type buttons map one-to-one to `FieldTypes` values; each `CheckedChanged` handler
      /// writes its value for the selected label.
      /// </summary>
      private System.Windows.Forms.RadioButton optBoolean;
      private System.Windows.Forms.RadioButton optNumber;
      private System.Windows.Forms.RadioButton optDateTime;
      private System.Windows.Forms.RadioButton optMultimediaFile;
      private System.Windows.Forms.RadioButton optPicklist;
      private System.Windows.Forms.RadioButton optText;
      private System.Windows.Forms.Label lblTargetName;
      /// <summary>
      /// Edits the renamed label of the selected field, stored through `txtTargetName_TextChanged`.
      /// </summary>
      private System.Windows.Forms.TextBox txtTargetName;

      // own data
      private Hashtable _FieldTypes = new Hashtable ();
      /// <summary>
      /// Together with `_FieldTypes` above, maps each listed label to the user's current choice; a
      /// rename may be null when none was set.
      /// </summary>
      private Hashtable _FieldRenames = new Hashtable ();

      // constructor
      public FieldsPluginPage (Olif2MtiX parent)
      {
        // remember reference to parent (page director) 
        _Parent = parent;

        // Required for Windows Form Designer support
        InitializeComponent ();

        // make components localizable
        Localization.AddLocalizableForm (this);
      }

      // wizard event handler: called when the wizard shows this page
      public override void Init ()
      {
        // call base class
        base.Init ();

        // set texts  
        Title = Localization.GetString ("fieldsPageTitle");
        Description = Localization.GetString ("fieldsPageDescription");
      }

      // wizard event handler: called immediately before this page is shown.
      public override void OnShow ()
      {
        // call base class
        base.OnShow ();

        // fill the lists
        FillFieldList ();

        // do initial selection
        if (lstFields.Items.Count > 0)
        {
          // Setting the index fires `lstFields_SelectedIndexChanged`, which enables the type group
          // and text box and loads the first field's settings.
          lstFields.SelectedIndex = 0;
        }

        // context menu for popular field name renames
        // not necessary without XDT
        if (_Parent.Definition.TargetFieldNames.Count > 0)
        {
          // The menu is rebuilt on every show, so names collected on a later pass replace earlier
          // ones.
          ContextMenu _RenameMenu = new ContextMenu ();
          MenuItem _RenameHeader = new MenuItem ("Rename field to:");
          // The disabled header only captions the menu and never triggers a rename.
          _RenameHeader.Enabled = false;
          _RenameMenu.MenuItems.Add (_RenameHeader);

          MenuItem _FirstRename = new MenuItem (
            (string) _Parent.Definition.TargetFieldNames [0],
            new EventHandler (RenameFromMenu));
          // `BarBreak` puts the first name, and those after it, in a new column next to the
          // header.
          _FirstRename.BarBreak = true;
          _RenameMenu.MenuItems.Add (_FirstRename);

          // Starts at index 1 because index 0 was added above with the column break.
          for (int i = 1; i < _Parent.Definition.TargetFieldNames.Count; i++)
          {
            _RenameMenu.MenuItems.Add (new MenuItem (
              (string) _Parent.Definition.TargetFieldNames [i],
              new EventHandler (RenameFromMenu)));
          }

          // Assigned only when names exist, so with none the list keeps whatever context menu it
          // already had.
          lstFields.ContextMenu = _RenameMenu;
        }
      }

      // wizard event handler: called when user clicks Next button
      // returns if wizard should move to next page
      public override bool OnNext ()
      {
        // `FillFieldList` replaced `AllFields` with the builder's fields, so each label here has
        // entries in both tables.
        foreach (Builders.TermbaseDefinition.DescriptiveField _Field in _Parent.Definition.AllFields)
        {
          _Field.Type = (Builders.TermbaseDefinition.FieldTypes) _FieldTypes [_Field.Label];
          _Field.RenamedLabel = ((string) _FieldRenames [_Field.Label]);
        }
        // Nothing on this page can block moving on.
        return true;
      }

      // local helper method
      private void FillFieldList ()
      {
        // All three are cleared so showing the page again rebuilds the list instead of adding
        // duplicate labels to the hashtables.
        lstFields.Items.Clear ();
        _FieldTypes.Clear ();
        _FieldRenames.Clear ();

        // add new fields
        if (_Parent.Definition.AllFields != null)
        {
          Builders.TermbaseDefinition.DescriptiveFields _Fields = _Parent.Definition.AllFields;
          foreach (Builders.TermbaseDefinition.DescriptiveField _Field in _Fields)
          {
            // Per the branch below, the builder's indexer yields null for a label not yet
            // declared; such a field is added as is.
            if (_Parent.DefinitionBuilder.DescriptiveFields [_Field.Label] == null)
            {
              _Parent.DefinitionBuilder.DescriptiveFields.Add (_Field);
            }
            else
            {
              // update and merge
              Builders.TermbaseDefinition.DescriptiveField _AlreadyDeclared =
                _Parent.DefinitionBuilder.DescriptiveFields [_Field.Label];
              // For a label already declared, the incoming type and rename overwrite the builder's
              // values.
              _AlreadyDeclared.Type = _Field.Type;
              _AlreadyDeclared.RenamedLabel = _Field.RenamedLabel;
              
              // Picklist values are merged only when the incoming field is a picklist; values are
              // unioned without duplicates, for example existing {a, b} with incoming {b, c} gives
              // {a, b, c}.
              if (Builders.TermbaseDefinition.FieldTypes.Picklist == _Field.Type)
              {
                foreach (string _Value in _Field.PicklistValues)
                {
                  if (!_AlreadyDeclared.PicklistValues.Contains (_Value))
                  {
                    _AlreadyDeclared.PicklistValues.Add (_Value);
                  }
                }
              }
            }
          }
        }
        
        // list is filled with definition fields from definition builder
        // because now it is configured with existing target Termbase fields
        foreach (Builders.TermbaseDefinition.DescriptiveField _Field in _Parent.DefinitionBuilder.DescriptiveFields)
        {
          // The list is built from the builder rather than from `AllFields`, so fields that exist
          // only in the builder also appear.
          lstFields.Items.Add (_Field.Label);
          _FieldTypes.Add (_Field.Label, _Field.Type);
          _FieldRenames.Add (_Field.Label, _Field.RenamedLabel);
        }

        // update table for postprocessing in OnNext ()
        _Parent.Definition.AllFields =
          new Builders.TermbaseDefinition.DescriptiveFields (
            _Parent.DefinitionBuilder.DescriptiveFields);
      }

      private XmlNode FindNode (XmlNodeList list, string name)
      {
        foreach (XmlNode _Current in list)
        {
          if (name == _Current.Name)
          {
            return _Current;
          }
        }

        return null;
      }

      private void lstFields_SelectedIndexChanged (object sender, System.EventArgs e)
      {
        // Type and name editing are possible only while a field is selected.
        grpFieldTypes.Enabled = lstFields.SelectedItems.Count > 0;
        txtTargetName.Enabled = lstFields.SelectedItems.Count > 0;

        if (lstFields.SelectedItem == null)
        {
          return;
        }

        // Checking a button fires its `CheckedChanged` handler, which writes the same type back
        // for this label; the button being unchecked also fires but is ignored by its handler.
        switch ((Builders.TermbaseDefinition.FieldTypes) _FieldTypes [lstFields.SelectedItem.ToString ()])
        {
          case Builders.TermbaseDefinition.FieldTypes.Text:
            optText.Checked = true;
            break;
          
          case Builders.TermbaseDefinition.FieldTypes.Picklist:
            optPicklist.Checked = true;
            break;
          
          case Builders.TermbaseDefinition.FieldTypes.MultimediaFile:
            optMultimediaFile.Checked = true;
            break;
          
          case Builders.TermbaseDefinition.FieldTypes.Boolean:
            optBoolean.Checked = true;
            break;
          
          case Builders.TermbaseDefinition.FieldTypes.DateTime:
            optDateTime.Checked = true;
            break;
          
          case Builders.TermbaseDefinition.FieldTypes.Number:
            optNumber.Checked = true;
            break;
        }

        // Setting `Text` fires `TextChanged`; an empty or null rename is not written back because
        // that handler skips empty text.
        txtTargetName.Text = (string) _FieldRenames [lstFields.SelectedItem.ToString ()];
      }

      private void RenameFromMenu (Object sender, System.EventArgs args)
      {
        MenuItem _Sender = (MenuItem) sender;
        // Setting the text box raises `TextChanged`, which stores the chosen menu name as the
        // selected field's rename.
        txtTargetName.Text = _Sender.Text;
      }
      
      private void optPicklist_CheckedChanged (object sender, System.EventArgs e)
      {
        // Only the button becoming checked records its type; the one losing the check fires too
        // and does nothing.
        if (((RadioButton) sender).Checked)
        {
          _FieldTypes [lstFields.SelectedItem.ToString ()] = Builders.TermbaseDefinition.FieldTypes.Picklist;
        }
      }
      
      private void optText_CheckedChanged (object sender, System.EventArgs e)
      {
        if (((RadioButton) sender).Checked)
        {
          _FieldTypes [lstFields.SelectedItem.ToString ()] = Builders.TermbaseDefinition.FieldTypes.Text;
        }
      }
      
      private void optMultimediaFile_CheckedChanged (object sender, System.EventArgs e)
      {
        if (((RadioButton) sender).Checked)
        {
          _FieldTypes [lstFields.SelectedItem.ToString ()] = Builders.TermbaseDefinition.FieldTypes.MultimediaFile;
        }
      }
      
      private void optBoolean_CheckedChanged (object sender, System.EventArgs e)
      {
        if (((RadioButton) sender).Checked)
        {
          _FieldTypes [lstFields.SelectedItem.ToString ()] = Builders.TermbaseDefinition.FieldTypes.Boolean;
        }
      }
      
      private void optDateTime_CheckedChanged (object sender, System.EventArgs e)
      {
        if (((RadioButton) sender).Checked)
        {
          _FieldTypes [lstFields.SelectedItem.ToString ()] = Builders.TermbaseDefinition.FieldTypes.DateTime;
        }
      }
      
      private void optNumber_CheckedChanged (object sender, System.EventArgs e)
      {
        if (((RadioButton) sender).Checked)
        {
          _FieldTypes [lstFields.SelectedItem.ToString ()] = Builders.TermbaseDefinition.FieldTypes.Number;
        }
      }
      
      private void txtTargetName_TextChanged (object sender, System.EventArgs e)
      {
        // Empty text is never stored, so clearing the box keeps the last non-empty rename for that
        // field.
        if (lstFields.SelectedItem != null && "" != txtTargetName.Text)
        {
          _FieldRenames [lstFields.SelectedItem.ToString ()] = txtTargetName.Text;
        }
      }

      // designer generated code
      protected override void Dispose( bool disposing )
      {
          // Disposes designer components only on explicit disposal, then lets the base class
          // release the rest.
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
        this.lstFields = new System.Windows.Forms.ListBox ();
        this.grpFieldTypes = new System.Windows.Forms.GroupBox ();
        this.optBoolean = new System.Windows.Forms.RadioButton ();
        this.optNumber = new System.Windows.Forms.RadioButton ();
        this.optDateTime = new System.Windows.Forms.RadioButton ();
        this.optMultimediaFile = new System.Windows.Forms.RadioButton ();
        this.optPicklist = new System.Windows.Forms.RadioButton ();
        this.optText = new System.Windows.Forms.RadioButton ();
        this.lblFields = new System.Windows.Forms.Label ();
        this.lblTargetName = new System.Windows.Forms.Label ();
        this.txtTargetName = new System.Windows.Forms.TextBox ();
        this.grpFieldTypes.SuspendLayout ();
        this.SuspendLayout ();
        // 
        // lstFields
        // 
        this.lstFields.FormattingEnabled = true;
        this.lstFields.Location = new System.Drawing.Point (69, 44);
        this.lstFields.Name = "lstFields";
        this.lstFields.Size = new System.Drawing.Size (203, 225);
        this.lstFields.TabIndex = 1;
        this.lstFields.SelectedIndexChanged += new System.EventHandler (this.lstFields_SelectedIndexChanged);
        // 
        // grpFieldTypes
        // 
        this.grpFieldTypes.Controls.Add (this.optBoolean);
        this.grpFieldTypes.Controls.Add (this.optNumber);
        this.grpFieldTypes.Controls.Add (this.optDateTime);
        this.grpFieldTypes.Controls.Add (this.optMultimediaFile);
        this.grpFieldTypes.Controls.Add (this.optPicklist);
        this.grpFieldTypes.Controls.Add (this.optText);
        this.grpFieldTypes.Enabled = false;
        this.grpFieldTypes.Location = new System.Drawing.Point (324, 40);
        this.grpFieldTypes.Name = "grpFieldTypes";
        this.grpFieldTypes.Size = new System.Drawing.Size (203, 171);
        this.grpFieldTypes.TabIndex = 2;
        this.grpFieldTypes.TabStop = false;
        this.grpFieldTypes.Text = "Field Types";
        // 
        // optBoolean
        // 
        this.optBoolean.AutoSize = true;
        this.optBoolean.Location = new System.Drawing.Point (20, 92);
        this.optBoolean.Name = "optBoolean";
        this.optBoolean.Size = new System.Drawing.Size (84, 17);
        this.optBoolean.TabIndex = 3;
        this.optBoolean.TabStop = true;
        this.optBoolean.Text = "B&oolean flag";
        this.optBoolean.UseVisualStyleBackColor = true;
        this.optBoolean.CheckedChanged += new System.EventHandler (this.optBoolean_CheckedChanged);
        // 
        // optNumber
        // 
        this.optNumber.AutoSize = true;
        this.optNumber.Location = new System.Drawing.Point (20, 138);
        this.optNumber.Name = "optNumber";
        this.optNumber.Size = new System.Drawing.Size (62, 17);
        this.optNumber.TabIndex = 5;
        this.optNumber.TabStop = true;
        this.optNumber.Text = "N&umber";
        this.optNumber.UseVisualStyleBackColor = true;
        this.optNumber.CheckedChanged += new System.EventHandler (this.optNumber_CheckedChanged);
        // 
        // optDateTime
        // 
        this.optDateTime.AutoSize = true;
        this.optDateTime.Location = new System.Drawing.Point (20, 115);
        this.optDateTime.Name = "optDateTime";
        this.optDateTime.Size = new System.Drawing.Size (76, 17);
        this.optDateTime.TabIndex = 4;
        this.optDateTime.TabStop = true;
        this.optDateTime.Text = "&Date/Time";
        this.optDateTime.UseVisualStyleBackColor = true;
        this.optDateTime.CheckedChanged += new System.EventHandler (this.optDateTime_CheckedChanged);
        // 
        // optMultimediaFile
        // 
        this.optMultimediaFile.AutoSize = true;
        this.optMultimediaFile.Location = new System.Drawing.Point (20, 69);
        this.optMultimediaFile.Name = "optMultimediaFile";
        this.optMultimediaFile.Size = new System.Drawing.Size (91, 17);
        this.optMultimediaFile.TabIndex = 2;
        this.optMultimediaFile.TabStop = true;
        this.optMultimediaFile.Text = "&Multimedia file";
        this.optMultimediaFile.UseVisualStyleBackColor = true;
        this.optMultimediaFile.CheckedChanged += new System.EventHandler (this.optMultimediaFile_CheckedChanged);
        // 
        // optPicklist
        // 
        this.optPicklist.AutoSize = true;
        this.optPicklist.Location = new System.Drawing.Point (20, 46);
        this.optPicklist.Name = "optPicklist";
        this.optPicklist.Size = new System.Drawing.Size (58, 17);
        this.optPicklist.TabIndex = 1;
        this.optPicklist.TabStop = true;
        this.optPicklist.Text = "&Picklist";
        this.optPicklist.UseVisualStyleBackColor = true;
        this.optPicklist.CheckedChanged += new System.EventHandler (this.optPicklist_CheckedChanged);
        // 
        // optText
        // 
        this.optText.AutoSize = true;
        this.optText.Location = new System.Drawing.Point (20, 23);
        this.optText.Name = "optText";
        this.optText.Size = new System.Drawing.Size (46, 17);
        this.optText.TabIndex = 0;
        this.optText.TabStop = true;
        this.optText.Text = "&Text";
        this.optText.UseVisualStyleBackColor = true;
        this.optText.CheckedChanged += new System.EventHandler (this.optText_CheckedChanged);
        // 
        // lblFields
        // 
        this.lblFields.AutoSize = true;
        this.lblFields.Location = new System.Drawing.Point (67, 21);
        this.lblFields.Name = "lblFields";
        this.lblFields.Size = new System.Drawing.Size (37, 13);
        this.lblFields.TabIndex = 0;
        this.lblFields.Text = "&Fields:";
        // 
        // lblTargetName
        // 
        this.lblTargetName.AutoSize = true;
        this.lblTargetName.Location = new System.Drawing.Point (327, 224);
        this.lblTargetName.Name = "lblTargetName";
        this.lblTargetName.Size = new System.Drawing.Size (92, 13);
        this.lblTargetName.TabIndex = 3;
        this.lblTargetName.Text = "T&arget field name:";
        // 
        // txtTargetName
        // 
        this.txtTargetName.Location = new System.Drawing.Point (330, 240);
        this.txtTargetName.Name = "txtTargetName";
        this.txtTargetName.Size = new System.Drawing.Size (203, 20);
        this.txtTargetName.TabIndex = 5;
        this.txtTargetName.TextChanged += new System.EventHandler (this.txtTargetName_TextChanged);
        // 
        // FieldsPluginPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add (this.txtTargetName);
        this.Controls.Add (this.lblTargetName);
        this.Controls.Add (this.lblFields);
        this.Controls.Add (this.grpFieldTypes);
        this.Controls.Add (this.lstFields);
        this.Name = "FieldsPluginPage";
        this.Size = new System.Drawing.Size (600, 285);
        this.grpFieldTypes.ResumeLayout (false);
        this.grpFieldTypes.PerformLayout ();
        this.ResumeLayout (false);
        this.PerformLayout ();
      }

      #endregion
    }
#pragma warning restore 1591
    ///<summary>Configuration of processing</summary>
#pragma warning disable 1591
    [Garletor.MultiTerm.Convert.Wizard.HelpAttribute(130, "MTMultiTerm_Convert_Wizard_Specifying_Processing")]
    public class OptionsPluginPage : Garletor.MultiTerm.Convert.Wizard.WizardPage
    {
      // this is the reference to the page director
      private Olif2MtiX _Parent;

      // designer components
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Path of the schema used when `chkXsd` is ticked; copied to `Options.XsdFile` on Next.
      /// </summary>
      private System.Windows.Forms.TextBox txtXsd;
      private System.Windows.Forms.CheckBox chkXsd;
      private System.Windows.Forms.Label lblDefaultUser;
      private System.Windows.Forms.TextBox txtDefaultUser;
      private System.Windows.Forms.CheckBox chkConceptIndex;
      /// <summary>
      /// Path of the termbase definition read by `FillXdtNameLists` when `chkXdt` is ticked.
      /// </summary>
      private System.Windows.Forms.TextBox txtXdt;
      private System.Windows.Forms.CheckBox chkXdt;
      private System.Windows.Forms.Button cmdBrowseXsd;
      private System.Windows.Forms.Button cmdBrowseXdt;
      private System.Windows.Forms.GroupBox grpFieldHandling;

      // constructor
      public OptionsPluginPage (Olif2MtiX parent)
      {
        // Required for Windows Form Designer support
        InitializeComponent ();

        // Remember parent (page director)
        _Parent = parent;

        // make components localizable
        Localization.AddLocalizableForm (this);
      }

      // wizard event handler: called when the wizard shows this page
      public override void Init ()
      {
        // call base class
        base.Init ();

        // set texts  
        Title = Localization.GetString ("optionsPageTitle");
        Description = Localization.GetString ("optionsPageDescription");
      }

      // wizard event handler: called immediately before this page is shown.
      public override void OnShow ()
      {
        // call base class
        base.OnShow ();

        // always permit Next here
        WizardController.EnableButtons (WizardButtons.Next, true);

        // initialize controls
        if (_Parent.Options.DefaultUser == null)
        {
          // The user is read from the parent only when none is stored, so a value entered earlier
          // survives the page being shown again.
          _Parent.Options.DefaultUser = _Parent.ReadUser ();
        }
        txtDefaultUser.Text = _Parent.Options.DefaultUser;
        txtXdt.Text = _Parent.Options.XdtFile;
        txtXsd.Text = _Parent.Options.XsdFile;
        chkConceptIndex.Checked = _Parent.Options.CreateConceptIndex;
        chkXdt.Checked = _Parent.Options.AnalyseXdt;
        // Controls are reloaded from `Options` on every show, which overrides the designer's
        // default texts.
        chkXsd.Checked = _Parent.Options.Validate;
        txtDefaultUser.Text = _Parent.Options.DefaultUser;
      }

      // wizard event handler: called when user clicks Next button
      // returns if wizard should move to next page
      public override bool OnNext ()
      {
        // control options
        string _ValidationResult = ValidateOptions ();
        // `ValidateOptions` returns null on success; otherwise its message is shown and the wizard
        // stays on this page with `Options` unchanged.
        if (_ValidationResult != null)
        {
          MessageBox.Show (_ValidationResult, WizardController.Title);
          return false;
        }

        // update options
        _Parent.Options.Validate = chkXsd.Checked;
        _Parent.Options.XsdFile = txtXsd.Text;
        _Parent.Options.AnalyseXdt = chkXdt.Checked;
        _Parent.Options.XdtFile = txtXdt.Text;
        _Parent.Options.CreateConceptIndex = chkConceptIndex.Checked;
        _Parent.Options.DefaultUser = txtDefaultUser.Text;
        // Runs only after every option above has been stored on the parent.
        _Parent.InitReader ();

        if (chkXdt.Checked)
        {
          // The names are collected only when the box is ticked; otherwise the lists keep their
          // previous contents.
          FillXdtNameLists ();
        }

        // go to next page
        return true;
      }

      // private helper methods
      private void FillXdtNameLists ()
      {
        // Both lists are cleared first so repeated runs do not accumulate names; if `AnalyseXdt`
        // is off, they end empty.
        _Parent.Definition.TargetFieldNames.Clear ();
        _Parent.Definition.TargetIndexNames.Clear ();

        if (!_Parent.Options.AnalyseXdt)
        {
          return;
        }
        // load document
        XmlDocument _Xdt = new XmlDocument ();
        // `ValidateOptions` has already confirmed the file exists when analysis is ticked.
        _Xdt.Load (_Parent.Options.XdtFile);

        // check for output
        XmlNode _Node = FindNode (_Xdt.ChildNodes, "Output");
        if (_Node == null)
        {
          return;
        }
        // check for Object
        _Node = FindNode (_Node.ChildNodes, "Object");
        if (_Node == null)
        {
          return;
        }
        // check for TerminologyFields
        XmlNode _FieldsNode = FindNode (_Node.ChildNodes, "TerminologyFields");
        if (_FieldsNode != null)
        {
          // fill target field list
          foreach (XmlNode _FieldNode in _FieldsNode)
          {
            // Each child of `TerminologyFields` contributes the inner text of its first
            // `TextChild` child as a target field name.
            XmlNode _TextNode = FindNode (_FieldNode.ChildNodes, "TextChild");
            _Parent.Definition.TargetFieldNames.Add (_TextNode.InnerText);
          }
        }
        // check for Languages
        XmlNode _LanguagesNode = FindNode (_Node.ChildNodes, "Languages");
        if (_LanguagesNode != null)
        {
          // fill target Index list
          foreach (XmlNode _LanguageNode in _LanguagesNode)
          {
            // Only direct children of `Languages` named `ItemText` become index names; other
            // children are skipped.
            if ("ItemText" == _LanguageNode.Name)
            {
              _Parent.Definition.TargetIndexNames.Add (_LanguageNode.InnerText);
            }
          }
        }
      }

      /// <summary>
      /// Linear scan returning the first node whose `Name` matches exactly and case-sensitively, or
      /// null when none does.
      /// </summary>
      private XmlNode FindNode (XmlNodeList list, string name)
      {
        foreach (XmlNode _Current in list)
        {
          if (name == _Current.Name)
          {
            return _Current;
          }
        }

        return null;
      }

      /// <summary>
      /// Checks run in order (schema, definition, default user), and the first failure's message is
      /// returned. A file is checked only when its box is ticked; a ticked box with empty text
      /// reports the localized "file not specified" text instead of a path.
      /// </summary>
      private string ValidateOptions ()
      {
        // check if files exist
        if (chkXsd.Checked && !File.Exists (txtXsd.Text))
        {
          if (string.IsNullOrEmpty (txtXsd.Text))
          {
            return string.Format (
              Localization.GetString ("ErrorMissingFile"), Localization.GetString ("fileNotSpecified"));
          }
          else
          {
            return string.Format (
              Localization.GetString ("ErrorMissingFile"), txtXsd.Text);
          }
        }
        if (chkXdt.Checked && !File.Exists (txtXdt.Text))
        {
          if (string.IsNullOrEmpty (txtXdt.Text))
          {
            return string.Format (
              Localization.GetString ("ErrorMissingFile"), Localization.GetString ("fileNotSpecified"));
          }
          else
          {
            return string.Format (
              Localization.GetString ("ErrorMissingFile"), txtXdt.Text);
          }
        }
        // Only an empty string is rejected; text made of spaces passes.
        if ("" == txtDefaultUser.Text)
        {
          return string.Format (
            Localization.GetString ("ErrorMissingField"), Localization.GetString ("missingField"));
        }

        return null;
      }

      private void cmdBrowseXsd_Click (object sender, System.EventArgs e)
      {
        // The text box changes only when the dialog returns OK; cancelling keeps the current path.
        OpenFileDialog _Dialog = new OpenFileDialog ();
        _Dialog.Filter = Localization.GetString ("schemaFileFilter");
        _Dialog.DefaultExt = "xsd";
        if (DialogResult.OK == _Dialog.ShowDialog ())
        {
          txtXsd.Text = _Dialog.FileName;
        }
      }

      private void cmdBrowseXdt_Click (object sender, System.EventArgs e)
      {
        OpenFileDialog _Dialog = new OpenFileDialog ();
        _Dialog.Filter = Localization.GetString ("termbaseDefinitionFilter");
        _Dialog.DefaultExt = "xdt";
        if (DialogResult.OK == _Dialog.ShowDialog ())
        {
          txtXdt.Text = _Dialog.FileName;
        }
      }

      // designer generated code
      protected override void Dispose( bool disposing )
      {
          // Same pattern as the fields page: designer components are disposed only on explicit
          // disposal.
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
        this.txtXsd = new System.Windows.Forms.TextBox ();
        this.chkXsd = new System.Windows.Forms.CheckBox ();
        this.lblDefaultUser = new System.Windows.Forms.Label ();
        this.txtDefaultUser = new System.Windows.Forms.TextBox ();
        this.chkConceptIndex = new System.Windows.Forms.CheckBox ();
        this.txtXdt = new System.Windows.Forms.TextBox ();
        this.chkXdt = new System.Windows.Forms.CheckBox ();
        this.cmdBrowseXsd = new System.Windows.Forms.Button ();
        this.cmdBrowseXdt = new System.Windows.Forms.Button ();
        this.grpFieldHandling = new System.Windows.Forms.GroupBox ();
        this.grpFieldHandling.SuspendLayout ();
        this.SuspendLayout ();
        // 
        // txtXsd
        // 
        this.txtXsd.Location = new System.Drawing.Point (49, 40);
        this.txtXsd.Name = "txtXsd";
        this.txtXsd.Size = new System.Drawing.Size (414, 20);
        this.txtXsd.TabIndex = 1;
        this.txtXsd.Text = "D:\\Projects\\Sample\\Olif\\Testdata\\OLIF.xsd";
        // 
        // chkXsd
        // 
        this.chkXsd.AutoSize = true;
        this.chkXsd.Location = new System.Drawing.Point (49, 17);
        this.chkXsd.Name = "chkXsd";
        this.chkXsd.Size = new System.Drawing.Size (257, 17);
        this.chkXsd.TabIndex = 0;
        this.chkXsd.Text = "&Validate document against this schema (.xsd file):";
        this.chkXsd.UseVisualStyleBackColor = true;
        // 
        // lblDefaultUser
        // 
        this.lblDefaultUser.AutoSize = true;
        this.lblDefaultUser.Location = new System.Drawing.Point (32, 90);
        this.lblDefaultUser.Name = "lblDefaultUser";
        this.lblDefaultUser.Size = new System.Drawing.Size (286, 13);
        this.lblDefaultUser.TabIndex = 3;
        this.lblDefaultUser.Text = "&Default user if user for creation/modification data is missing:";
        // 
        // txtDefaultUser
        // 
        this.txtDefaultUser.Location = new System.Drawing.Point (35, 109);
        this.txtDefaultUser.Name = "txtDefaultUser";
        this.txtDefaultUser.Size = new System.Drawing.Size (414, 20);
        this.txtDefaultUser.TabIndex = 4;
        // 
        // chkConceptIndex
        // 
        this.chkConceptIndex.AutoSize = true;
        this.chkConceptIndex.Location = new System.Drawing.Point (35, 144);
        this.chkConceptIndex.Name = "chkConceptIndex";
        this.chkConceptIndex.Size = new System.Drawing.Size (163, 17);
        this.chkConceptIndex.TabIndex = 5;
        this.chkConceptIndex.Text = "&Create Index for Concept IDs";
        this.chkConceptIndex.UseVisualStyleBackColor = true;
        // 
        // txtXdt
        // 
        this.txtXdt.Location = new System.Drawing.Point (35, 56);
        this.txtXdt.Name = "txtXdt";
        this.txtXdt.Size = new System.Drawing.Size (414, 20);
        this.txtXdt.TabIndex = 1;
        this.txtXdt.Text = "D:\\Projects\\Sample\\Test\\Example.xdt";
        // 
        // chkXdt
        // 
        this.chkXdt.AutoSize = true;
        this.chkXdt.Location = new System.Drawing.Point (35, 33);
        this.chkXdt.Name = "chkXdt";
        this.chkXdt.Size = new System.Drawing.Size (322, 17);
        this.chkXdt.TabIndex = 0;
        this.chkXdt.Text = "Collect target &field names from this termbase definition (.xdt file):";
        this.chkXdt.UseVisualStyleBackColor = true;
        // 
        // cmdBrowseXsd
        // 
        this.cmdBrowseXsd.Location = new System.Drawing.Point (469, 40);
        this.cmdBrowseXsd.Name = "cmdBrowseXsd";
        this.cmdBrowseXsd.Size = new System.Drawing.Size (24, 20);
        this.cmdBrowseXsd.TabIndex = 2;
        this.cmdBrowseXsd.Text = "...";
        this.cmdBrowseXsd.UseVisualStyleBackColor = true;
        this.cmdBrowseXsd.Click += new System.EventHandler (this.cmdBrowseXsd_Click);
        // 
        // cmdBrowseXdt
        // 
        this.cmdBrowseXdt.Location = new System.Drawing.Point (455, 56);
        this.cmdBrowseXdt.Name = "cmdBrowseXdt";
        this.cmdBrowseXdt.Size = new System.Drawing.Size (24, 20);
        this.cmdBrowseXdt.TabIndex = 2;
        this.cmdBrowseXdt.Text = "...";
        this.cmdBrowseXdt.UseVisualStyleBackColor = true;
        this.cmdBrowseXdt.Click += new System.EventHandler (this.cmdBrowseXdt_Click);
        // 
        // grpFieldHandling
        // 
        this.grpFieldHandling.Controls.Add (this.lblDefaultUser);
        this.grpFieldHandling.Controls.Add (this.chkConceptIndex);
        this.grpFieldHandling.Controls.Add (this.cmdBrowseXdt);
        this.grpFieldHandling.Controls.Add (this.txtDefaultUser);
        this.grpFieldHandling.Controls.Add (this.chkXdt);
        this.grpFieldHandling.Controls.Add (this.txtXdt);
        this.grpFieldHandling.Location = new System.Drawing.Point (14, 83);
        this.grpFieldHandling.Name = "grpFieldHandling";
        this.grpFieldHandling.Size = new System.Drawing.Size (571, 184);
        this.grpFieldHandling.TabIndex = 3;
        this.grpFieldHandling.TabStop = false;
        this.grpFieldHandling.Text = "Field Handling";
        // 
        // OptionsPluginPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add (this.grpFieldHandling);
        this.Controls.Add (this.txtXsd);
        this.Controls.Add (this.chkXsd);
        this.Controls.Add (this.cmdBrowseXsd);
        this.Name = "OptionsPluginPage";
        this.Size = new System.Drawing.Size (600, 285);
        this.grpFieldHandling.ResumeLayout (false);
        this.grpFieldHandling.PerformLayout ();
        this.ResumeLayout (false);
        this.PerformLayout ();
      }
      #endregion
    }
#pragma warning restore 1591
  }
}
