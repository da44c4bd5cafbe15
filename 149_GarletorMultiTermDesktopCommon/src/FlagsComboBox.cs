using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// A drop-down list of languages, each drawn with its flag and its display name.
	/// The languages come from <see cref="SetLanguages"/>.
	/// </summary>
	public class FlagsComboBox : ComboBox
	{
		private const int FlagTextSpacing = 4;

		public FlagsComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
			ShouldSort = true;
		}

		/// <summary>
		/// Whether <see cref="SetLanguages"/> sorts the entries by their text.
		/// </summary>
		[Category("Behavior"), DefaultValue(true)]
		public bool ShouldSort { get; set; }

		/// <summary>
		/// The culture of the selected entry, or null; setting a culture not in the list clears the selection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CultureInfo SelectedCultureInfo
		{
			get { return SelectedIndex >= 0 ? ((FlagsComboBoxItem)Items[SelectedIndex]).Language.CultureInfo : null; }
			set
			{
				for (int i = 0; i < Items.Count; i++)
				{
					if (value != null && ((FlagsComboBoxItem)Items[i]).Language.CultureInfo.Name == value.Name)
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Fills the list with <paramref name="languages"/> and selects the first.
		/// </summary>
		public void SetLanguages(IList<Language> languages)
		{
			List<FlagsComboBoxItem> items = new List<FlagsComboBoxItem>();
			foreach (Language language in languages)
			{
				items.Add(new FlagsComboBoxItem(language));
			}
			if (ShouldSort)
			{
				items.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, StringComparison.CurrentCulture));
			}
			Items.Clear();
			Items.AddRange(items.ToArray());
			if (Items.Count > 0)
			{
				SelectedIndex = 0;
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				FlagsComboBoxItem item = (FlagsComboBoxItem)Items[e.Index];
				Image flag = new FlagResources(item.Language).Image;
				int x = e.Bounds.Left + 2;
				e.Graphics.DrawImage(flag, x, e.Bounds.Top + (e.Bounds.Height - flag.Height) / 2, flag.Width, flag.Height);
				x += flag.Width + FlagTextSpacing;
				TextRenderer.DrawText(e.Graphics, item.DisplayName, e.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height),
				                      e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}

		/// <summary>
		/// A language entry of the list.
		/// </summary>
		public class FlagsComboBoxItem
		{
			public FlagsComboBoxItem(Language language)
			{
				Language = language;
			}

			public Language Language { get; private set; }

			public string DisplayName
			{
				get { return Language.DisplayName; }
			}

			public override string ToString()
			{
				return DisplayName;
			}
		}
	}
}
