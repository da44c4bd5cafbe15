/*
 * Dialog that lists XML structure contexts by display name, code and description, lets the user
 * pick one, and asks whether the display name must be used. The caller passes the starting index
 * and flag to the constructor and shows the form. After OK or Cancel, the caller reads
 * StructureContextIndex and MustUseDisplayName. The current pick is shown bold and red, and F1 or
 * the Help button opens the same context help topic.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
	#region XmlStructureContextForm: A form used to modify and view an XML structure context
	// ------------------------------------------------------------------------------------

	public class XmlStructureContextForm :
		System.Windows.Forms.Form
	{
		#region Private class members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.CheckBox checkBoxUseDisplayName;
		private System.Windows.Forms.ListView listViewContextInfoItems;
		private System.Windows.Forms.ColumnHeader columnHeaderDisplayName;
		private System.Windows.Forms.ColumnHeader columnHeaderDisplayCode;
		private System.Windows.Forms.ColumnHeader columnHeaderDescription;
		private System.Windows.Forms.Button buttonHelp;
		/// <summary>
		/// Holds whatever index the caller passed, even one out of range, until a single list
		/// selection replaces it.
		/// </summary>
		private int _StructureContextIndex = -1;

		#endregion

		#region Constructors

		/// <summary>
		/// contextInfoItems is a params array, and each item becomes one row with name, code and
		/// description columns.
		/// </summary>
		public XmlStructureContextForm(int selectionIndex, bool mustUseDisplayName, params XmlContextInfo[] contextInfoItems)
		{
			InitializeComponent();

			// Setup the item to be selected
			_StructureContextIndex = selectionIndex;

			// Setup the check box
			checkBoxUseDisplayName.Checked = mustUseDisplayName;

			// Loop through and configure the context items
			for(int i = 0; i < contextInfoItems.Length; i++)
			{
				ListViewItem lvi = new ListViewItem();
				lvi.Text = contextInfoItems[i].DisplayName;
				lvi.SubItems.Add(contextInfoItems[i].DisplayCode);
				lvi.SubItems.Add(contextInfoItems[i].Description);
				listViewContextInfoItems.Items.Add(lvi);
				listViewContextInfoItems.Focus();

				// This check runs after every add, so the highlight appears once the row at
				// selectionIndex exists; an index such as -1, or one past the last row, highlights
				// nothing.
				if (selectionIndex >= 0 && selectionIndex < listViewContextInfoItems.Items.Count)
				{
					listViewContextInfoItems.Items[selectionIndex].Selected = true;
					string ff = listViewContextInfoItems.Items[selectionIndex].Font.FontFamily.Name;
					float fs = listViewContextInfoItems.Items[selectionIndex].Font.Size;
					System.Drawing.FontStyle fst = System.Drawing.FontStyle.Bold;
					// The bold font keeps the row's family and size, so only the weight changes.
					System.Drawing.Font ft = new System.Drawing.Font(ff, fs, fst);
					listViewContextInfoItems.Items[selectionIndex].Font = ft;
					listViewContextInfoItems.Items[selectionIndex].ForeColor = System.Drawing.Color.Red;
				}
			}
		}
		#endregion

		#region Overriden form methods
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			Garletor.Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp(Garletor.FileTypeSupport.Framework.AdministrationUI.HelpID.TODO_HELP_TOPIC_THIS(this));
			// Marking the request handled before the base call keeps parent controls from also
			// answering the same help request.
			hevent.Handled = true;
			base.OnHelpRequested (hevent);
		}
		#endregion

		#region Public properties

		public int StructureContextIndex
		{
			get { return _StructureContextIndex; }
		}

		public bool MustUseDisplayName
		{
			// Read live from the check box, so it reflects the user's last change when the dialog
			// closes.
			get { return checkBoxUseDisplayName.Checked; }
		}

		#endregion

		#region Event handlers

		private void listViewContextInfoItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Get a list of the selected indexes
			ListView.SelectedIndexCollection indices = listViewContextInfoItems.SelectedIndices;

			// No single selection, so get out
			if (indices.Count == 0 || indices.Count > 1)
				return;

			// Only a single selection updates the index; when the selection is cleared, the
			// previous choice is kept.
			_StructureContextIndex = indices[0];
			if (_StructureContextIndex >= 0 && _StructureContextIndex < listViewContextInfoItems.Items.Count)
			{
				listViewContextInfoItems.Items[_StructureContextIndex].Selected = true;
				string ff = listViewContextInfoItems.Items[_StructureContextIndex].Font.FontFamily.Name;
				float fs = listViewContextInfoItems.Items[_StructureContextIndex].Font.Size;
				System.Drawing.Font ftr = new System.Drawing.Font(ff, fs, System.Drawing.FontStyle.Regular);
				System.Drawing.Font ftb = new System.Drawing.Font(ff, fs, System.Drawing.FontStyle.Bold);
				// Every row is reset to regular weight and the system text color first, so only
				// one row is bold and red.
				foreach (ListViewItem lvi in listViewContextInfoItems.Items)
				{
					lvi.Font = ftr;
					lvi.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlText);
				}

				listViewContextInfoItems.Items[_StructureContextIndex].Font = ftb;
				listViewContextInfoItems.Items[_StructureContextIndex].ForeColor = System.Drawing.Color.Red;
			}
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			Garletor.Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp(Garletor.FileTypeSupport.Framework.AdministrationUI.HelpID.TODO_HELP_TOPIC_THIS(this));
		}

		#endregion

		/// <summary>
		/// Designer components are disposed only on an explicit Dispose call, not from the
		/// finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlStructureContextForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listViewContextInfoItems = new System.Windows.Forms.ListView();
			this.columnHeaderDisplayName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDisplayCode = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.checkBoxUseDisplayName = new System.Windows.Forms.CheckBox();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.listViewContextInfoItems);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// listViewContextInfoItems
			// 
			resources.ApplyResources(this.listViewContextInfoItems, "listViewContextInfoItems");
			this.listViewContextInfoItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDisplayName,
            this.columnHeaderDisplayCode,
            this.columnHeaderDescription});
			this.listViewContextInfoItems.Name = "listViewContextInfoItems";
			this.listViewContextInfoItems.UseCompatibleStateImageBehavior = false;
			this.listViewContextInfoItems.View = System.Windows.Forms.View.Details;
			this.listViewContextInfoItems.SelectedIndexChanged += new System.EventHandler(this.listViewContextInfoItems_SelectedIndexChanged);
			// 
			// columnHeaderDisplayName
			// 
			resources.ApplyResources(this.columnHeaderDisplayName, "columnHeaderDisplayName");
			// 
			// columnHeaderDisplayCode
			// 
			resources.ApplyResources(this.columnHeaderDisplayCode, "columnHeaderDisplayCode");
			// 
			// columnHeaderDescription
			// 
			resources.ApplyResources(this.columnHeaderDescription, "columnHeaderDescription");
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// checkBoxUseDisplayName
			// 
			resources.ApplyResources(this.checkBoxUseDisplayName, "checkBoxUseDisplayName");
			this.checkBoxUseDisplayName.Name = "checkBoxUseDisplayName";
			this.checkBoxUseDisplayName.UseVisualStyleBackColor = true;
			// 
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// XmlStructureContextForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.checkBoxUseDisplayName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBox1);
			this.Name = "XmlStructureContextForm";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
	#endregion
}
