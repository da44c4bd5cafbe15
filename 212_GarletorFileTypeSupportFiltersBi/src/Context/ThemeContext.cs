using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Context
{
	/// <summary>
	/// Allows ThemeColorType to be looked up by their index.
	/// This is used by the ThemeSerializer to track the current theme during processing
	/// of the theme.xml file.
	/// </summary>
	internal class ThemeContext
	{
		/// <summary>
		/// Null until PrepareNewTheme is called; every add and lookup reads through this field, so
		/// that call must come first.
		/// </summary>
		private ThemeContext _currentContext;
		private readonly IDictionary<ThemeColorType, string> _themeColors;
		private readonly IList<ThemeColorType> _themeColorTypes;


		/// <summary>
		/// Exposes a dictionary that holds the list of mappings from ThemeColorType -> hex theme color 
		/// </summary>
		private IDictionary<ThemeColorType, string> ThemeColors => _currentContext._themeColors;

		/// <summary>
		/// This property holds the list of ThemeColorType objects, indexed by their respective Index value.
		/// In the Colors theme collection, several ThemeColor elements follow in series, and are indexed by an implicit
		/// ascending value starting at 0. This list acts as a convenience wrapper around this behavior.
		/// Thus, as each ThemeColor is encountered while parsing the theme.xml file, it is added as an element in this
		/// collection to allow this behavior.
		/// </summary>
		private IList<ThemeColorType> ThemeColorTypes => _currentContext._themeColorTypes;

		/// <summary>
		/// Simple constructor with default initialization
		/// </summary>
		public ThemeContext()
		{
			_themeColors = new Dictionary<ThemeColorType, string>();
			_themeColorTypes = new List<ThemeColorType>();
		}

		/// <summary>
		/// Seeds this instance with a new theme ready for parsing (parsing occurs on the new theme).
		/// </summary>
		public void PrepareNewTheme()
		{
			// Replaces the whole inner context, discarding the colours collected for the previous
			// theme.
			_currentContext = new ThemeContext();
		}
		public virtual void AddOriginalThemeColor(ThemeColorType colorType, string colorHexValue)
		{
			ThemeColors[colorType] = colorHexValue;
			// The dictionary keeps only the last hex value per type, but the list grows on every
			// call, so indexes follow the order colours were added: after adding type A then type
			// B, index 1 resolves to B.
			ThemeColorTypes.Add(colorType);
		}

		/// <summary>
		/// Gets a value of a the requested color based on an index.
		/// </summary>
		/// <param name="index">the index of the of requested color</param>
		/// <returns>string hex value of the requested color, null otherwise</returns>
		public virtual string GetThemeColor(int index)
		{
			// An index outside 0 to count-1 throws ArgumentOutOfRangeException from the list
			// rather than returning null.
			var colorType = ThemeColorTypes[index];
			return GetThemeColor(colorType);
		}

		/// <summary>
		/// Gets a hex value of a requested theme color from the provided theme color type.
		/// </summary>
		/// <param name="themeColorType">The theme color type, used to lookup, the hex code.</param>
		/// <returns>Hex color code value for the given theme color.</returns>
		private string GetThemeColor(ThemeColorType themeColorType)
		{
			return ThemeColors.TryGetValue(themeColorType, out var hexCodeColorValue) ? hexCodeColorValue : null;
		}
	}
}
