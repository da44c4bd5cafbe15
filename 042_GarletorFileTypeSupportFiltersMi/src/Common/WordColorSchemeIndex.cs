using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
	/// <summary>
	/// A theme colour slot identified by its scheme name; equality is an ordinal string comparison.
	/// </summary>
	internal struct WordColorSchemeIndex : IEquatable<WordColorSchemeIndex>
	{
		/// <summary>
		/// Dark 1 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Dark1 = new WordColorSchemeIndex("dk1");
		/// <summary>
		/// Light 1 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Light1 = new WordColorSchemeIndex("lt1");
		/// <summary>
		/// Dark 2 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Dark2 = new WordColorSchemeIndex("dk2");
		/// <summary>
		/// Light 2 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Light2 = new WordColorSchemeIndex("lt2");
		/// <summary>
		/// Accent 1 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Accent1 = new WordColorSchemeIndex("accent1");
		/// <summary>
		/// Accent 2 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Accent2 = new WordColorSchemeIndex("accent2");
		/// <summary>
		/// Accent 3 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Accent3 = new WordColorSchemeIndex("accent3");
		/// <summary>
		/// Accent 4 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Accent4 = new WordColorSchemeIndex("accent4");
		/// <summary>
		/// Accent 5 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Accent5 = new WordColorSchemeIndex("accent5");
		/// <summary>
		/// Accent 6 Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Accent6 = new WordColorSchemeIndex("accent6");
		/// <summary>
		/// Hyperlink Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex Hyperlink = new WordColorSchemeIndex("hlink");
		/// <summary>
		/// Followed Hyperlink Theme color for Word ColorScheme
		/// </summary>
		public static readonly WordColorSchemeIndex FollowedHyperlink = new WordColorSchemeIndex("folHlink");


		/// <summary>
		/// Must be declared after the static slots because static fields are set in order; an
		/// earlier position would fill the list with default values.
		/// </summary>
		private static readonly List<WordColorSchemeIndex> AllColorSchemeIndexes = new List<WordColorSchemeIndex>()
		{
			Dark1, Light1, Dark2, Light2, Accent1, Accent2, Accent3, Accent4, Accent5, Accent6, Hyperlink, FollowedHyperlink
		};

		private readonly string _value;

		private string Value
		{
			get { return _value; }
		}

		/// <summary>
		/// Rejects null, but default(WordColorSchemeIndex) still has a null value, and TryParse
		/// returns that value on failure.
		/// </summary>
		public WordColorSchemeIndex(string value)
		{
			if (value == null)
				throw new ArgumentNullException("value");

			_value = value;
		}

		/// <summary>
		/// Matching is exact and case-sensitive against the twelve known names, so "Accent1" fails
		/// while "accent1" succeeds.
		/// </summary>
		public static bool TryParse(string value, out WordColorSchemeIndex result)
		{
			result = new WordColorSchemeIndex();

			foreach (var item in AllColorSchemeIndexes)
			{
				if (item.Value != value)
					continue;

				result = item;

				return true;
			}

			return false;
		}

		public bool Equals(WordColorSchemeIndex other)
		{
			return string.Equals(_value, other._value, StringComparison.Ordinal);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			return obj is WordColorSchemeIndex && Equals((WordColorSchemeIndex) obj);
		}

		public override int GetHashCode()
		{
			// A default instance has a null value and hashes to 0, consistent with Equals for two
			// defaults.
			return  _value == null ? 0 : _value.GetHashCode();
		}
	}
}
