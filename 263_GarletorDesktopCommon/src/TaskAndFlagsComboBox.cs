/*
 * A flags combo box whose items show a task name together with a language name and flag, both
 * looked up in Languages by LCID. SetLanguages builds the items from a data source, reading the
 * task name through TaskNameMember and the LCID through ValueMember. It then optionally sorts
 * them, selects the first item and resizes the box. GetItem rebuilds an item the same way from a
 * bound DataSource, and UpdateItem refreshes the language part of an existing item's text. An LCID
 * of -1 marks an item that shows only the task name and has no flag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class TaskAndFlagsComboBox : FlagsComboBox
	{
		string _taskNameMember;

		public TaskAndFlagsComboBox() 
		{
			// Default name of the member read from each data object for the task name.
			TaskNameMember = "TaskTypeName";

			InitializeComponent ();
		}

		protected override void Dispose( bool disposing ) 
		{
			base.Dispose (disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent () 
		{
		}

		#endregion

		[Category ("Data")]
		public string TaskNameMember 
		{
			get 
			{ 
				return _taskNameMember; 
			}
			set 
			{ 
				_taskNameMember = value; 
			}
		}

		public override void DoAutoSize() 
		{
			// With no items the width is left unchanged.
			if (Items.Count <= 0) return;

			int maxWidth = 0;

			Graphics g = CreateGraphics ();

			foreach (FlagsComboBoxItem i in Items) 
			{
				if (i.Flag != null && i.DisplayName != null) 
				{
					SizeF f = g.MeasureString (i.DisplayName, Font);

					// The flag image's width is added to the measured text width; items without a
					// flag count text only.
					int width = (int) f.Width + i.Flag.Width;

					maxWidth = Math.Max (maxWidth, width);
				} 
				else if (i.DisplayName != null) 
				{
					SizeF f = g.MeasureString (i.DisplayName, Font);

					maxWidth = Math.Max (maxWidth, (int) f.Width);
				}
			}

			g.Dispose ();

			// For example, a widest text of 120 pixels plus a 16-pixel flag gives 136, so the box
			// becomes 161 wide, and the drop-down matches it.
			Width = maxWidth + 25;
			DropDownWidth = Width;
		}

		public override void SetLanguages (object dataSource) 
		{
			ArrayList a = new ArrayList();

			if (dataSource != null) 
			{
				string taskName;

				// A data source of any other type, like null, yields no items, so the combo box
				// ends up empty.
				if (dataSource is IList) 
				{
					foreach (object o in (IList) dataSource) 
					{
						int lcid = GetLcidAndTaskNameFromDataObject (o, out taskName);

						a.Add (CreateItem (lcid, taskName));
					}
				} 
				else if (dataSource is DataTable) 
				{
					foreach (object o in ((DataTable) dataSource).Rows) 
					{
						int lcid = GetLcidAndTaskNameFromDataObject (o, out taskName);

						a.Add (CreateItem (lcid, taskName));
					}
				} 
				else if (dataSource is DataView) 
				{
					foreach (object o in (DataView) dataSource) 
					{
						int lcid = GetLcidAndTaskNameFromDataObject (o, out taskName);

						a.Add (CreateItem (lcid, taskName));
					}
				}
			}

			if (ShouldSort) 
			{
				a.Sort ();
			}

			// Items are replaced wholesale, so any earlier selection is lost; the first item is
			// then selected if there is one.
			Items.Clear ();
			foreach (object o in a) 
			{
				Items.Add (o);
			}

			if (Items.Count > 0) 
			{
				this.SelectedIndex = 0;
			}

			if (AutoSize) 
			{
				DoAutoSize ();
			}
		}

		public FlagsComboBoxItem CreateItem (int lcid, string taskName) 
		{
			// For LCID 1031 and task "Translate", the text becomes "Translate [" followed by the
			// language's display name and "]", with that language's flag.
			if (lcid == -1)
				return new FlagsComboBoxItem (lcid, taskName, null);
			else
				return new FlagsComboBoxItem (lcid, 
					string.Format ("{0} [{1}]", taskName, Languages.GetDisplayName (lcid)), Languages.GetFlag (lcid));
		}

		protected override void UpdateItem(FlagsComboBoxItem item) 
		{
			if (item.LCID != -1) 
			{
				// The text up to the first '[' is kept as the task name, including the space
				// before it, so "Translate [old]" becomes "Translate [new]" even though this
				// format has no space of its own.
				int i = item.DisplayName.IndexOf ('[');
				string taskName;
				if (i != -1) 
				{
					taskName = item.DisplayName.Substring (0, i);
				} 
				else 
				{
					taskName = item.DisplayName;
				}

				item.DisplayName = string.Format("{0}[{1}]", taskName, Languages.GetDisplayName (item.LCID));
				item.Flag = Languages.GetFlag (item.LCID);
			}
		}

		protected override FlagsComboBoxItem GetItem(int index) 
		{
			// When unbound, the stored item is returned; when bound, a new item is built on each
			// call, so changes to it are not kept.
			if (null == DataSource)
				return (FlagsComboBoxItem) Items [index];

			object o = null;

			if (DataSource is IList) 
			{
				o = (( IList) DataSource) [index];
			} 
			else if (DataSource is DataTable) 
			{
				o = ((DataTable) DataSource).Rows [index];
			} 
			else if (DataSource is DataView) 
			{
				o = ((DataView) DataSource) [index];
			}

			string taskName;
			int lcid = GetLcidAndTaskNameFromDataObject (o, out taskName);

			return CreateItem (lcid, taskName);
		}

		private int GetLcidAndTaskNameFromDataObject (object dataObject, out string taskName) 
		{
			// DataRow and DataRowView are read by column name; any other object has its public
			// properties read through reflection. Either way, the value member is converted with
			// Convert.ToInt32.
			if (dataObject is DataRow) 
			{
				DataRow r = (DataRow) dataObject;

				taskName = (string) r [TaskNameMember];
				return Convert.ToInt32 (r [ValueMember]);
			} 
			else if (dataObject is DataRowView) 
			{
				DataRow r = ((DataRowView) dataObject).Row;

				taskName = (string) r [TaskNameMember];
				return Convert.ToInt32 (r [ValueMember]);
			} 

			Type t = dataObject.GetType ();
			
			taskName = (string) t.InvokeMember (TaskNameMember, BindingFlags.GetProperty, null, dataObject, null);

			return Convert.ToInt32 (t.InvokeMember (ValueMember, BindingFlags.GetProperty, null, dataObject, null));
		}
	}
}
