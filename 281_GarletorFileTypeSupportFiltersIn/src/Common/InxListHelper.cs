using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Inx.Common
{
	/// <summary>
	/// Lists as the interchange format writes them in attribute values: a list mark, the element
	/// count in hexadecimal, and each element behind its type mark, all joined by underscores, e.g.
	/// "x_2_o_u1a_o_u1b" for two object references.
	/// </summary>
	internal static class InxListHelper
	{
		/// <summary>
		/// The elements of a list, split at the separator that stands before each element (e.g.
		/// "_o_" for object references); the list mark and count before the first one are left out.
		/// </summary>
		public static IList<T> GetListElements<T>(string list, string elementSeparator)
		{
			return list.Split(new[] { elementSeparator }, StringSplitOptions.None)
				.Skip(1)
				.Select(element => (T)Convert.ChangeType(element, typeof(T), CultureInfo.InvariantCulture))
				.ToList();
		}

		/// <summary>
		/// A list of the given number of values, each behind the element type mark.
		/// </summary>
		public static string GetList(IEnumerable<string> values, int count, char listType, char elementType)
		{
			var result = new System.Text.StringBuilder();
			result.Append(listType).Append('_').Append(count.ToString("x", CultureInfo.InvariantCulture));
			foreach (string value in values)
			{
				result.Append('_').Append(elementType).Append('_').Append(value);
			}

			return result.ToString();
		}
	}
}
