using System;
using System.Drawing;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// A language as flag lists show it: its flag, name and ISO code, under a category.
	/// </summary>
	public class Flag : IFlag
	{
		private Image _image;

		public Flag(Language language, FlagCategory category)
		{
			Language = language;
			Category = category;
			IsoCode = language.IsoAbbreviation;
			Name = language.DisplayName;
		}

		public Language Language { get; private set; }

		public FlagCategory Category { get; private set; }

		public string IsoCode { get; private set; }

		public string Name { get; set; }

		public Image Image
		{
			get { return _image ?? (_image = Languages.GetFlag(Language.CultureInfo.LCID)); }
		}

		/// <summary>
		/// The height the flag image is drawn at before scaling.
		/// </summary>
		public int BaseImageSize
		{
			get { return Image != null ? Image.Height : 0; }
		}

		/// <summary>
		/// Orders by category, then by name.
		/// </summary>
		public int CompareByCategoryAndName(Flag other)
		{
			if (other == null)
			{
				return 1;
			}
			int byCategory = (Category != null ? Category.Criteria : 0).CompareTo(other.Category != null ? other.Category.Criteria : 0);
			return byCategory != 0 ? byCategory : string.Compare(Name, other.Name, StringComparison.CurrentCulture);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
