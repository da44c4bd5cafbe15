using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
	/// <summary>
	/// The document's colours (colr, swch, grad and mixed swatch tags) by their Self id, and the ids of
	/// its tints. A colour's value comes from its colour space (clsp) and values (clvl): RGB from 0 to
	/// 255, CMYK in percent; colours of other spaces keep their name but no value.
	/// </summary>
	internal sealed class ColorManager
	{
		private readonly Dictionary<string, InxTextColor> colors = new Dictionary<string, InxTextColor>();
		private readonly HashSet<string> tints = new HashSet<string>();

		/// <summary>
		/// Records a colour tag; the first tag of an id is kept. With replace, a later tag of the id
		/// takes its place.
		/// </summary>
		public void AddColor(string content, bool replace)
		{
			string self = StringHelper.AttributeValue(content, NativeAttributes.Self, true);
			if (string.IsNullOrEmpty(self) || (!replace && colors.ContainsKey(self)))
			{
				return;
			}

			string name = StringHelper.AttributeValue(content, NativeAttributes.Name, true);
			name = name == null ? null : name.SepToUnderscore().XmlTagsToText();
			Color? value = ToColor(StringHelper.AttributeValue(content, NativeAttributes.ColorSpace, true),
				StringHelper.AttributeValue(content, NativeAttributes.ColorValue, false));
			if (value == null && name != null)
			{
				value = ToColorFromName(name);
			}

			colors[self] = new InxTextColor
			{
				Self = self,
				ColorName = name,
				TextColor = value == null ? null : new TextColor(value.Value)
			};
		}

		public void AddTint(string tintId)
		{
			if (!string.IsNullOrEmpty(tintId))
			{
				tints.Add(tintId);
			}
		}

		public bool IsTint(string colorId)
		{
			return colorId != null && tints.Contains(colorId);
		}

		/// <summary>
		/// The text colour of an id, with or without its prefix; null for an id without a value.
		/// </summary>
		public TextColor GetColorById(string colorId)
		{
			InxTextColor color = Find(colorId);
			return color == null ? null : color.TextColor;
		}

		/// <summary>
		/// The name a colour is shown under: its name, or its id when it has none.
		/// </summary>
		public string GetColorDisplayName(string colorId)
		{
			InxTextColor color = Find(colorId);
			if (color != null && !string.IsNullOrEmpty(color.ColorName))
			{
				return color.ColorName;
			}

			return colorId == null ? string.Empty : StringHelper.RemovePrefix(colorId);
		}

		private InxTextColor Find(string colorId)
		{
			if (colorId == null)
			{
				return null;
			}

			InxTextColor color;
			if (colors.TryGetValue(colorId, out color) || colors.TryGetValue(StringHelper.RemovePrefix(colorId), out color))
			{
				return color;
			}

			return null;
		}

		/// <summary>
		/// The colour a list of values (x_3_D_255_D_0_D_0) gives in an RGB or CMYK space.
		/// </summary>
		private static Color? ToColor(string space, string values)
		{
			if (space == null || values == null)
			{
				return null;
			}

			IList<float> numbers = ParseNumbers(values);
			if (space.Equals("rgb", StringComparison.OrdinalIgnoreCase) && numbers.Count == 3)
			{
				return Color.FromArgb(ToByte(numbers[0]), ToByte(numbers[1]), ToByte(numbers[2]));
			}

			if (space.Equals("cmyk", StringComparison.OrdinalIgnoreCase) && numbers.Count == 4)
			{
				return FromCmyk(numbers[0], numbers[1], numbers[2], numbers[3]);
			}

			return null;
		}

		/// <summary>
		/// Colours named after their values ("R=255 G=0 B=0", "C=0 M=0 Y=0 K=100").
		/// </summary>
		private static Color? ToColorFromName(string name)
		{
			if (InxTextColor.IsRGBName(name))
			{
				return Color.FromArgb(ToByte(NameValue(name, "R=")), ToByte(NameValue(name, "G=")), ToByte(NameValue(name, "B=")));
			}

			if (InxTextColor.IsCMYKName(name))
			{
				return FromCmyk(NameValue(name, "C="), NameValue(name, "M="), NameValue(name, "Y="), NameValue(name, "K="));
			}

			return null;
		}

		private static float NameValue(string name, string key)
		{
			int start = name.IndexOf(key, StringComparison.Ordinal) + key.Length;
			int end = name.IndexOf(' ', start);
			string value = end < 0 ? name.Substring(start) : name.Substring(start, end - start);
			float number;
			return float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0;
		}

		private static Color FromCmyk(float cyan, float magenta, float yellow, float black)
		{
			float k = 1 - black / 100f;
			return Color.FromArgb(
				ToByte(255 * (1 - cyan / 100f) * k),
				ToByte(255 * (1 - magenta / 100f) * k),
				ToByte(255 * (1 - yellow / 100f) * k));
		}

		private static IList<float> ParseNumbers(string values)
		{
			var numbers = new List<float>();
			string[] tokens = values.Split('_');
			for (int i = 0; i < tokens.Length - 1; i++)
			{
				if (tokens[i] == "D" || tokens[i] == "U" || tokens[i] == "l")
				{
					string value = tokens[++i];
					numbers.Add(value.IndexOf('~') >= 0 ? StringHelper.FloatFromAttribute("D_" + value) : value.ToFloat());
				}
			}

			return numbers;
		}

		private static int ToByte(float value)
		{
			return (int)Math.Max(0, Math.Min(255, Math.Round(value)));
		}
	}
}
