/*
 * Provides the editing panel for XML namespace settings: a list of prefix/URI pairs plus a choice
 * between declarations from the document and user-defined ones. Assigning Settings stores the
 * object and fills the list and radio buttons from it through UpdateUI. The usage mode is written
 * back to the settings as soon as a radio button changes, but the list edits made through the Add,
 * Edit and Remove buttons only reach the settings when UpdateSettings is called. UpdateButtons
 * keeps Edit and Remove enabled only while exactly one row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
	public class XmlParserNamespaceOptionsControl : System.Windows.Forms.UserControl,
												    IFileTypeSettingsAware<XmlParserNamespaceSettings>
	{
		public XmlParserNamespaceOptionsControl()
		{
			InitializeComponent();
			
		}

		#region Public methods/properties
		/// <summary>
		/// Requires Settings to have been assigned first, since it reads _settings directly.
		/// Setting Checked here raises CheckedChanged, which writes the same mode straight back
		/// into _settings.
		/// </summary>
		public void UpdateUI ()
		{
			// Update the list
			_listView_Namespaces.Items.Clear();
		
			foreach(XmlParserNamespace ns in _settings.Namespaces)
			{
				XmlParserNamespaceListViewItem item = new XmlParserNamespaceListViewItem(ns);
				_listView_Namespaces.Items.Add(item);
			}

			// Set the usage mode
			if(_settings.NamespaceUsage == XmlParserSettings.NamespaceUse.UseDocumentDeclarations)
			{
				_radioButton_UseDocumentDeclarations.Checked = true;
			}
			else if(_settings.NamespaceUsage == XmlParserSettings.NamespaceUse.UseUserDeclarations)
			{
				_radioButton_UseUserDeclarations.Checked = true;
			}
			else
			{
				// set the default.
				_radioButton_UseDocumentDeclarations.Checked = true;
			}
			
			// Update the button state.
			UpdateButtons();
		}

		/// <summary>
		/// Replaces the settings' namespace list with the list view rows in display order; the
		/// usage mode is not touched here because the radio handlers already keep it current.
		/// </summary>
		public void UpdateSettings ()
		{
			_settings.Namespaces.Clear();

			foreach(XmlParserNamespaceListViewItem item in _listView_Namespaces.Items)
			{
				_settings.Namespaces.Add(item.Namespace);
			}
		}

		
		public XmlParserNamespaceSettings Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				_settings = value;
				UpdateUI();
			}
		}
		#endregion

		#region Event Handlers
		private void _button_Add_Click(object sender, System.EventArgs e)
		{
			XmlParserNamespaceForm dlg = new XmlParserNamespaceForm();
			dlg.Text = XmlFilterResources.AddNamespaceTitle;

			DialogResult result = dlg.ShowDialog();

			// Only an explicit Cancel stops here; any other dialog result goes on to add the
			// entry.
			if(result == DialogResult.Cancel)
			{
				// nothing more to do.
				return;
			}

			// Check for the same prefix already being selected
			foreach(XmlParserNamespaceListViewItem item in _listView_Namespaces.Items)
			{
				if(dlg.Prefix == item.Namespace.Prefix)
				{
					MessageBox.Show(
							XmlFilterResources.DuplicateNamespacePrefix,
							XmlFilterResources.DuplicateNamespacePrefixTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
					return;
				}
			}

			// Add the new info to the list view
			XmlParserNamespaceListViewItem listItem = new XmlParserNamespaceListViewItem(new XmlParserNamespace(dlg.Prefix, dlg.Uri));
			_listView_Namespaces.Items.Add(listItem);			
		}

		private void _button_Edit_Click(object sender, System.EventArgs e)
		{
			// Edit acts only on a single selected row; with none or several selected it does
			// nothing.
			if(_listView_Namespaces.SelectedIndices.Count != 1)
			{
				return;
			}

			// Get the current namespace
			XmlParserNamespaceListViewItem item = (XmlParserNamespaceListViewItem)_listView_Namespaces.Items[_listView_Namespaces.SelectedIndices[0]];

			XmlParserNamespaceForm dlg = new XmlParserNamespaceForm();

			dlg.Prefix = item.Namespace.Prefix;
			dlg.Uri = item.Namespace.Uri;
			dlg.Text = XmlFilterResources.EditNamespaceTitle;

			DialogResult result = dlg.ShowDialog();

			if(result == DialogResult.Cancel)
			{
				return;
			}

			// Update the existing item
			item.Namespace.Prefix = dlg.Prefix;
			item.Namespace.Uri = dlg.Uri;
			
			item.RefreshItem();
		}

		private void _button_Remove_Click(object sender, System.EventArgs e)
		{
			if(_listView_Namespaces.SelectedIndices.Count != 1)
			{
				return;
			}
			_listView_Namespaces.Items.RemoveAt(_listView_Namespaces.SelectedIndices[0]);

			// Removing the selected row leaves nothing selected, so this disables Edit and Remove
			// again.
			UpdateButtons();
		}
				
		private void _radioButton_UseDocumentDeclarations_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateUseDeclarationSettings();
		}

		private void _radioButton_UseUserDeclarations_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateUseDeclarationSettings();

		}

		/// <summary>
		/// Both radio handlers share this method, and the one unchecked in the pair also raises
		/// CheckedChanged, so the mode is taken from the current button state rather than from
		/// which button fired.
		/// </summary>
		private void UpdateUseDeclarationSettings ()
		{
			if(_radioButton_UseDocumentDeclarations.Checked)
			{
				_settings.NamespaceUsage = XmlParserSettings.NamespaceUse.UseDocumentDeclarations;
			}
			else
			{
				_settings.NamespaceUsage = XmlParserSettings.NamespaceUse.UseUserDeclarations;
			}
		}

		private void _listView_Namespaces_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateButtons();
		}
		#endregion

		private void UpdateButtons ()
		{
			// Unless exactly one row is selected disable the edit and 
			// remove buttons
			if(_listView_Namespaces.SelectedIndices.Count != 1 ||
				_listView_Namespaces.Items.Count == 0)
			{
				_button_Edit.Enabled = false;
				_button_Remove.Enabled = false;
				return;
			}
			_button_Edit.Enabled = true;
			_button_Remove.Enabled = true;
		}


		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				
			if (components != null)
			{
				components.Dispose();
			}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Shared by all members; it is assigned only through the Settings setter.
		/// </summary>
		private XmlParserNamespaceSettings _settings;

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlParserNamespaceOptionsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._listView_Namespaces = new System.Windows.Forms.ListView();
			this.columnHeaderPrefix = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUri = new System.Windows.Forms.ColumnHeader();
			this._button_Add = new System.Windows.Forms.Button();
			this._button_Edit = new System.Windows.Forms.Button();
			this._button_Remove = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this._radioButton_UseUserDeclarations = new System.Windows.Forms.RadioButton();
			this._radioButton_UseDocumentDeclarations = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this._radioButton_UseUserDeclarations);
			this.groupBox1.Controls.Add(this._radioButton_UseDocumentDeclarations);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._listView_Namespaces, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._button_Add, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this._button_Edit, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this._button_Remove, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _listView_Namespaces
			// 
			resources.ApplyResources(this._listView_Namespaces, "_listView_Namespaces");
			this._listView_Namespaces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPrefix,
            this.columnHeaderUri});
			this._listView_Namespaces.FullRowSelect = true;
			this._listView_Namespaces.Name = "_listView_Namespaces";
			this.tableLayoutPanel1.SetRowSpan(this._listView_Namespaces, 4);
			this._listView_Namespaces.UseCompatibleStateImageBehavior = false;
			this._listView_Namespaces.View = System.Windows.Forms.View.Details;
			this._listView_Namespaces.SelectedIndexChanged += new System.EventHandler(this._listView_Namespaces_SelectedIndexChanged);
			// 
			// columnHeaderPrefix
			// 
			resources.ApplyResources(this.columnHeaderPrefix, "columnHeaderPrefix");
			// 
			// columnHeaderUri
			// 
			resources.ApplyResources(this.columnHeaderUri, "columnHeaderUri");
			// 
			// _button_Add
			// 
			resources.ApplyResources(this._button_Add, "_button_Add");
			this._button_Add.Name = "_button_Add";
			this._button_Add.UseVisualStyleBackColor = true;
			this._button_Add.Click += new System.EventHandler(this._button_Add_Click);
			// 
			// _button_Edit
			// 
			resources.ApplyResources(this._button_Edit, "_button_Edit");
			this._button_Edit.Name = "_button_Edit";
			this._button_Edit.UseVisualStyleBackColor = true;
			this._button_Edit.Click += new System.EventHandler(this._button_Edit_Click);
			// 
			// _button_Remove
			// 
			resources.ApplyResources(this._button_Remove, "_button_Remove");
			this._button_Remove.Name = "_button_Remove";
			this._button_Remove.UseVisualStyleBackColor = true;
			this._button_Remove.Click += new System.EventHandler(this._button_Remove_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// _radioButton_UseUserDeclarations
			// 
			resources.ApplyResources(this._radioButton_UseUserDeclarations, "_radioButton_UseUserDeclarations");
			this._radioButton_UseUserDeclarations.Name = "_radioButton_UseUserDeclarations";
			this._radioButton_UseUserDeclarations.TabStop = true;
			this._radioButton_UseUserDeclarations.UseVisualStyleBackColor = true;
			this._radioButton_UseUserDeclarations.CheckedChanged += new System.EventHandler(this._radioButton_UseUserDeclarations_CheckedChanged);
			// 
			// _radioButton_UseDocumentDeclarations
			// 
			resources.ApplyResources(this._radioButton_UseDocumentDeclarations, "_radioButton_UseDocumentDeclarations");
			this._radioButton_UseDocumentDeclarations.Name = "_radioButton_UseDocumentDeclarations";
			this._radioButton_UseDocumentDeclarations.TabStop = true;
			this._radioButton_UseDocumentDeclarations.UseVisualStyleBackColor = true;
			this._radioButton_UseDocumentDeclarations.CheckedChanged += new System.EventHandler(this._radioButton_UseDocumentDeclarations_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// XmlParserNamespaceOptionsControl
			// 
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "XmlParserNamespaceOptionsControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton _radioButton_UseUserDeclarations;
		private System.Windows.Forms.RadioButton _radioButton_UseDocumentDeclarations;
		private System.Windows.Forms.ListView _listView_Namespaces;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button _button_Remove;
		private System.Windows.Forms.Button _button_Add;
		private System.Windows.Forms.Button _button_Edit;
		private System.Windows.Forms.ColumnHeader columnHeaderPrefix;
		private System.Windows.Forms.ColumnHeader columnHeaderUri;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

	}
}
