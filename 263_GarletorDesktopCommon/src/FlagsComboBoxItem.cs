using System;
using System.Drawing;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A language entry of a <see cref="FlagsComboBox"/>: its LCID, the text shown and the flag
	/// drawn before it. Items sort by their text.
	/// </summary>
	public class FlagsComboBoxItem : IComparable
	{
		public FlagsComboBoxItem(int lcid, string displayName, Image flag)
		{
			LCID = lcid;
			DisplayName = displayName;
			Flag = flag;
		}

		/// <summary>
		/// -1 for an entry that stands for no language.
		/// </summary>
		public int LCID { get; set; }

		public string DisplayName { get; set; }

		/// <summary>
		/// Null when no flag is shown.
		/// </summary>
		public Image Flag { get; set; }

		public int CompareTo(object obj)
		{
			FlagsComboBoxItem other = obj as FlagsComboBoxItem;
			return other == null ? 1 : string.Compare(DisplayName, other.DisplayName, StringComparison.CurrentCulture);
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
