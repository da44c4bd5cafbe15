/*
 * Picks a display code and colour for a control type and hands them to a factory delegate supplied
 * by the caller. Button, CheckBox and Label use fixed entries. Any other type gets a code built
 * from its capital letters or its first three characters. It also gets a colour chosen by hashing
 * the type name over a ten-colour list, so the same name always gives the same colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;
using IContextInfo = Garletor.FileTypeSupport.Framework.NativeApi.IContextInfo;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Parser.Common
{
	internal static class ContextInfoFactory
	{
		private class MappingEntry
		{
			public Color Color { get; }
			public string Code { get; }
			public MappingEntry(Color color, string code)
			{
				Color = color;
				Code = code;
			}
		}

		private static IDictionary<string, MappingEntry> ContextMappings =
			new Dictionary<string, MappingEntry>
				{
					{ "Button", new MappingEntry(Color.LightCoral, "BTN") },
					{ "CheckBox", new MappingEntry(Color.LightGreen, "CB") },
					{ "Label", new MappingEntry(Color.LightSalmon, "LBL") }
				};

		/// <summary>
		/// The delegate receives the type, the code, the type again, then the name and the colour,
		/// so the type fills both the first and third arguments. A null type makes the dictionary
		/// lookup throw.
		/// </summary>
		public static IContextInfo CreateContextInfo(string type, string name, Func<string, string, string, string, Color, IContextInfo> createContextInfoAction)
		{
			Color color;
			string code;

			if (ContextMappings.TryGetValue(type, out var entry))
			{
				color = entry.Color;
				code = entry.Code;
			}
			else
			{
				code = GetContextInfoCode(type);
				color = GetContextInfoColor(type);
			}
			
			return createContextInfoAction(type, code, type, name, color);
		}

		/// <summary>
		/// Collects capitals and stops once more than three are held, so at most four are kept. Two
		/// or more capitals form the code: "TextBox" gives "TB". "Form" has only one capital, so it
		/// falls through to "FOR".
		/// </summary>
		private static string GetContextInfoCode(string stringToSplit)
		{
			var reservedWords = new List<char>();
            foreach(var character in stringToSplit)
			{
				if (reservedWords.Count > 3)
					break;
				if (character >= 'A' && character <= 'Z')
					reservedWords.Add(character);
			}
			if (reservedWords.Count > 1)
				return string.Join("", reservedWords);
			return stringToSplit.Substring(0, Math.Min(3, stringToSplit.Length)).ToUpper(CultureInfo.InvariantCulture);
		}

		private static Color GetContextInfoColor(string code)
		{

			// The list is rebuilt on each call; its order fixes which colour each hash maps to.
			var colors = new List<Color> { Color.Gray, Color.Red, Color.Blue, Color.Green,
			Color.AntiqueWhite, Color.Wheat, Color.Purple, Color.LightGray,
			Color.WhiteSmoke, Color.Turquoise };

			// Worked example: "Ab" hashes to 65*17+98 = 1203, and 1203 % 10 = 3, which picks
			// Green.
			var colorIndex = GetCustomHashCode(code) % colors.Count;

			return colors.ElementAt(colorIndex);
		}

		private static int GetCustomHashCode(string s)
		{
			var codeHash = 0;
			// Multiplying by 17 wraps around silently for long strings in an unchecked context;
			// Math.Abs then folds the sign away before the modulo.
			foreach (var letter in s)
				codeHash = codeHash * 17 + letter;
			codeHash = Math.Abs(codeHash);
			return codeHash;
		}
	}
}
