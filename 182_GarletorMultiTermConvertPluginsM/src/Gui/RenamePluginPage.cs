/*
 * Lists every index and descriptive field of the definition with its output name, lets the user
 * edit a name by double-clicking a row, and on Next writes the names back to RenamedLabel. OnShow
 * rebuilds the list from the definition builder each time the page appears, so the list starts
 * from the stored names. Each row's Tag holds the Index or DescriptiveField that the row edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.Mt5.Gui
{
	/// <summary>
	/// Wizard page of the manual mapping: gives the indexes and descriptive fields of the definition
	/// the names they get in the output (RenamedLabel). The HeaderPluginPage enables it only for
	/// manual field mapping.
	/// </summary>
	[Wizard.Help(107, "MTMultiTerm_Convert_Wizard_Customising_MT_5")]
	internal class RenamePluginPage : Wizard.WizardPage
	{
		private Mt5ToMtiX parent;
		private Label label1;
		private ListView nameList;
		private ColumnHeader sourceColumn;
		private ColumnHeader targetColumn;

		public RenamePluginPage( Mt5ToMtiX parent )
		{
			this.parent = parent;

			InitializeComponent();

			Utility.Localization.AddLocalizableForm(this);
		}

		public override void Init()
		{
			base.Init ();

			Title = Utility.Localization.GetString("renamePageTitle");
			Description = Utility.Localization.GetString("renamePageDescription");
		}

		public override void OnShow()
		{
			base.OnShow ();

			// Cleared first because OnShow runs each time the page is shown; indexes come first,
			// then descriptive fields.
			nameList.Items.Clear();
			foreach ( Index index in parent.DefinitionBuilder.Indexes )
			{
				AddItem( index.Label, index.RenamedLabel, index );
			}
			foreach ( DescriptiveField field in parent.DefinitionBuilder.DescriptiveFields )
			{
				AddItem( field.Label, field.RenamedLabel, field );
			}
		}

		/// <summary>
		/// Writes the edited names back; an empty name keeps the source name.
		/// </summary>
		public override bool OnNext ()
		{
			foreach ( ListViewItem item in nameList.Items )
			{
				string name = item.SubItems[1].Text.Trim();
				if ( name.Length == 0 )
				{
					name = item.Text;
				}

				// Tag holds an Index or a DescriptiveField, since OnShow adds only those, so the
				// cast in the else branch covers the rest.
				Index index = item.Tag as Index;
				if ( index != null )
				{
					index.RenamedLabel = name;
				}
				else
				{
					((DescriptiveField)item.Tag).RenamedLabel = name;
				}
			}

			return true;
		}

		private void AddItem( string label, string renamedLabel, object tag )
		{
			ListViewItem item = new ListViewItem( label );
			// A field with no renamed label shows its source name, so OnNext writes the source
			// name back unless the user edits it.
			item.SubItems.Add( renamedLabel ?? label );
			item.Tag = tag;
			nameList.Items.Add( item );
		}

		/// <summary>
		/// Double-click a row to type the output name of that index or field.
		/// </summary>
		private void nameList_DoubleClick( object sender, EventArgs e )
		{
			if ( nameList.SelectedItems.Count == 0 )
			{
				return;
			}
			ListViewItem item = nameList.SelectedItems[0];
			using ( Form dialog = new Form() )
			{
				TextBox nameText = new TextBox();
				nameText.Dock = DockStyle.Top;
				nameText.Text = item.SubItems[1].Text;
				Button okButton = new Button();
				okButton.Text = "OK";
				okButton.DialogResult = DialogResult.OK;
				okButton.Dock = DockStyle.Bottom;
				dialog.Text = item.Text;
				dialog.ClientSize = new Size( 260, 50 );
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.Controls.Add( nameText );
				dialog.Controls.Add( okButton );
				dialog.AcceptButton = okButton;
				// Only the OK button sets OK; closing the dialog another way keeps the old name.
				// The typed text is stored untrimmed and is trimmed in OnNext.
				if ( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					item.SubItems[1].Text = nameText.Text;
				}
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.nameList = new System.Windows.Forms.ListView();
			this.sourceColumn = new System.Windows.Forms.ColumnHeader();
			this.targetColumn = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(14, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(579, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Names in the output (double-click to change):";
			// 
			// nameList
			// 
			this.nameList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.sourceColumn,
				this.targetColumn});
			this.nameList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nameList.FullRowSelect = true;
			this.nameList.HideSelection = false;
			this.nameList.Location = new System.Drawing.Point(14, 23);
			this.nameList.MultiSelect = false;
			this.nameList.Name = "nameList";
			this.nameList.Size = new System.Drawing.Size(579, 255);
			this.nameList.TabIndex = 1;
			this.nameList.View = System.Windows.Forms.View.Details;
			this.nameList.DoubleClick += new System.EventHandler(this.nameList_DoubleClick);
			// 
			// sourceColumn
			// 
			this.sourceColumn.Text = "Source name";
			this.sourceColumn.Width = 280;
			// 
			// targetColumn
			// 
			this.targetColumn.Text = "Output name";
			this.targetColumn.Width = 280;
			// 
			// RenamePluginPage
			// 
			this.Controls.Add(this.nameList);
			this.Controls.Add(this.label1);
			this.Name = "RenamePluginPage";
			this.Padding = new System.Windows.Forms.Padding(14, 7, 14, 7);
			this.Size = new System.Drawing.Size(607, 285);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
