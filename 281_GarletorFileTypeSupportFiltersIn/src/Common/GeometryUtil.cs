using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.FileTypeSupport.Filters.Inx.Common
{
	/// <summary>
	/// Reads an item's geometry (IGeo): a list of its path points, then its bounds (top, left, bottom,
	/// right) and the transformation (a, b, c, d, tx, ty) that places it on the spread, the numbers
	/// written as D_ values.
	/// </summary>
	internal static class GeometryUtil
	{
		private const int BoundsAndTransformCount = 10;

		/// <summary>
		/// Where the item's top left corner lies on the spread, rounded to whole points; (0,0) when the
		/// geometry holds too few numbers.
		/// </summary>
		public static Point GetTopLeftCornerFromIGeo(string igeo)
		{
			IList<float> numbers = GetNumbers(igeo);
			if (numbers.Count < BoundsAndTransformCount)
			{
				return Point.Empty;
			}

			int first = numbers.Count - BoundsAndTransformCount;
			float top = numbers[first];
			float left = numbers[first + 1];
			float a = numbers[first + 4];
			float b = numbers[first + 5];
			float c = numbers[first + 6];
			float d = numbers[first + 7];
			float tx = numbers[first + 8];
			float ty = numbers[first + 9];

			return new Point(
				(int)Math.Round(a * left + c * top + tx),
				(int)Math.Round(b * left + d * top + ty));
		}

		private static IList<float> GetNumbers(string igeo)
		{
			var numbers = new List<float>();
			string[] tokens = igeo.Split('_');
			for (int i = 0; i < tokens.Length - 1; i++)
			{
				if (tokens[i] == "D" || tokens[i] == "U")
				{
					string value = tokens[++i];
					numbers.Add(value.IndexOf('~') >= 0 ? StringHelper.FloatFromAttribute("D_" + value) : value.ToFloat());
				}
			}

			return numbers;
		}
	}
}
