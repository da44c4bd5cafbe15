using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A drop-down list of languages, each drawn with its flag and its name as
	/// <see cref="Languages"/> formats it. The languages come as LCIDs from
	/// <see cref="SetLanguages"/>, or from a data source whose <see cref="ListControl.ValueMember"/>
	/// is the LCID.
	/// </summary>
	public class FlagsComboBox : ComboBox
	{
		private const int FlagTextSpacing = 4;

		public FlagsComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
			ShouldSort = true;
			Languages.DisplayOptionsChanged += Languages_DisplayOptionsChanged;
		}

		/// <summary>
		/// Whether <see cref="SetLanguages"/> sorts the entries by their text.
		/// </summary>
		[Category("Behavior"), DefaultValue(true)]
		public bool ShouldSort { get; set; }

		/// <summary>
		/// The LCID of the selected entry, or -1.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedLcid
		{
			get { return SelectedIndex >= 0 ? GetItem(SelectedIndex).LCID : -1; }
			set
			{
				for (int i = 0; i < Items.Count; i++)
				{
					if (GetItem(i).LCID == value)
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Fills the list with the languages of <paramref name="dataSource"/>: an IList of LCIDs,
		/// or a DataTable or DataView whose <see cref="ListControl.ValueMember"/> column holds them.
		/// </summary>
		public virtual void SetLanguages(object dataSource)
		{
			ArrayList items = new ArrayList();
			IEnumerable rows = dataSource as IList ?? (dataSource is DataTable ? ((DataTable)dataSource).Rows : dataSource as IEnumerable);
			if (rows != null)
			{
				foreach (object row in rows)
				{
					int lcid = GetLcid(row);
					items.Add(new FlagsComboBoxItem(lcid, Languages.GetDisplayName(lcid), Languages.GetFlag(lcid)));
				}
			}
			if (ShouldSort)
			{
				items.Sort();
			}
			Items.Clear();
			foreach (object item in items)
			{
				Items.Add(item);
			}
			if (Items.Count > 0)
			{
				SelectedIndex = 0;
			}
			if (AutoSize)
			{
				DoAutoSize();
			}
		}

		/// <summary>
		/// Makes the box as wide as its widest entry, flag included, plus the drop-down button.
		/// </summary>
		public virtual void DoAutoSize()
		{
			if (Items.Count <= 0)
			{
				return;
			}
			int maxWidth = 0;
			using (Graphics g = CreateGraphics())
			{
				for (int i = 0; i < Items.Count; i++)
				{
					FlagsComboBoxItem item = GetItem(i);
					int width = (int)g.MeasureString(item.DisplayName ?? string.Empty, Font).Width;
					if (item.Flag != null)
					{
						width += item.Flag.Width + FlagTextSpacing;
					}
					maxWidth = Math.Max(maxWidth, width);
				}
			}
			Width = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
			DropDownWidth = Width;
		}

		/// <summary>
		/// Brings an entry's text and flag up to date after the language display options changed.
		/// </summary>
		protected virtual void UpdateItem(FlagsComboBoxItem item)
		{
			if (item.LCID != -1)
			{
				item.DisplayName = Languages.GetDisplayName(item.LCID);
				item.Flag = Languages.GetFlag(item.LCID);
			}
		}

		/// <summary>
		/// The entry at <paramref name="index"/>; for a bound box it is made from the data source's row.
		/// </summary>
		protected virtual FlagsComboBoxItem GetItem(int index)
		{
			if (DataSource == null)
			{
				return (FlagsComboBoxItem)Items[index];
			}
			int lcid = GetLcid(Items[index]);
			return new FlagsComboBoxItem(lcid, Languages.GetDisplayName(lcid), Languages.GetFlag(lcid));
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				FlagsComboBoxItem item = GetItem(e.Index);
				Rectangle bounds = e.Bounds;
				int x = bounds.Left + 2;
				if (item.Flag != null)
				{
					e.Graphics.DrawImage(item.Flag, x, bounds.Top + (bounds.Height - item.Flag.Height) / 2, item.Flag.Width, item.Flag.Height);
					x += item.Flag.Width + FlagTextSpacing;
				}
				TextRenderer.DrawText(e.Graphics, item.DisplayName, e.Font, new Rectangle(x, bounds.Top, bounds.Right - x, bounds.Height),
				                      e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Languages.DisplayOptionsChanged -= Languages_DisplayOptionsChanged;
			}
			base.Dispose(disposing);
		}

		private void Languages_DisplayOptionsChanged(object sender, EventArgs e)
		{
			if (DataSource == null)
			{
				foreach (object item in Items)
				{
					UpdateItem((FlagsComboBoxItem)item);
				}
			}
			Invalidate();
		}

		private int GetLcid(object row)
		{
			DataRowView rowView = row as DataRowView;
			DataRow dataRow = rowView != null ? rowView.Row : row as DataRow;
			if (dataRow != null)
			{
				return Convert.ToInt32(dataRow[ValueMember]);
			}
			if (row is int || string.IsNullOrEmpty(ValueMember))
			{
				return Convert.ToInt32(row);
			}
			return Convert.ToInt32(TypeDescriptor.GetProperties(row)[ValueMember].GetValue(row));
		}
	}
}
