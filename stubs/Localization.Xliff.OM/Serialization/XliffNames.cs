// Part of the stand-in for the XLIFF 2.0 object model: the namespaces and the spelling of attribute values in XLIFF 2.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Localization.Xliff.OM.Core;

namespace Localization.Xliff.OM.Serialization
{
	internal static class XliffNames
	{
		public static readonly XNamespace Core = "urn:oasis:names:tc:xliff:document:2.0";
		public static readonly XNamespace FormatStyle = "urn:oasis:names:tc:xliff:fs:2.0";
		public static readonly XNamespace SizeRestriction = "urn:oasis:names:tc:xliff:sizerestriction:2.0";
		public static readonly XName Space = XNamespace.Xml + "space";
		public static readonly XName Lang = XNamespace.Xml + "lang";

		private static readonly Dictionary<CodeType, string> CodeTypes = new Dictionary<CodeType, string>
		{
			{ CodeType.Format, "fmt" },
			{ CodeType.UI, "ui" },
			{ CodeType.Quote, "quote" },
			{ CodeType.Link, "link" },
			{ CodeType.Image, "image" },
			{ CodeType.Other, "other" }
		};

		private static readonly Dictionary<CanReorderValue, string> CanReorderValues = new Dictionary<CanReorderValue, string>
		{
			{ CanReorderValue.Yes, "yes" },
			{ CanReorderValue.FirstNo, "firstNo" },
			{ CanReorderValue.No, "no" }
		};

		public static string YesNo(bool value) => value ? "yes" : "no";

		public static bool? ParseYesNo(string value) => value == null ? null : value == "yes";

		public static string Spell(CodeType value) => CodeTypes[value];

		public static CodeType? ParseCodeType(string value) =>
			value == null ? null : CodeTypes.Where(p => p.Value == value).Select(p => (CodeType?)p.Key).FirstOrDefault() ?? CodeType.Other;

		public static string Spell(CanReorderValue value) => CanReorderValues[value];

		public static CanReorderValue ParseCanReorder(string value) =>
			CanReorderValues.Where(p => p.Value == value).Select(p => p.Key).DefaultIfEmpty(CanReorderValue.Yes).First();

		public static string Spell(ContentDirectionality value) => value.ToString().ToLowerInvariant();

		public static ContentDirectionality? ParseDirectionality(string value) =>
			value == null ? null : ParseEnum(value, ContentDirectionality.Auto);

		public static string Spell(Preservation value) => value == Preservation.Preserve ? "preserve" : "default";

		public static Preservation ParseSpace(string value, Preservation absent) =>
			value == null ? absent : value == "preserve" ? Preservation.Preserve : Preservation.Default;

		/// <summary>
		/// An enum value spelt as its name with a small first letter ("needsReview", "source").
		/// </summary>
		public static string Spell<T>(T value) where T : struct
		{
			var name = value.ToString();
			return char.ToLowerInvariant(name[0]) + name.Substring(1);
		}

		public static T ParseEnum<T>(string value, T fallback) where T : struct
		{
			return value != null && Enum.TryParse(value, true, out T parsed) && Enum.IsDefined(typeof(T), parsed) ? parsed : fallback;
		}

		/// <summary>
		/// fs:subFs: "name,value" pairs separated by "\"; a "," or "\" inside a name or value is written "\," or "\\".
		/// </summary>
		public static string SpellSubFormatStyle(IDictionary<string, string> subFormatStyle)
		{
			if (subFormatStyle == null || subFormatStyle.Count == 0)
			{
				return null;
			}
			string Escape(string s) => (s ?? string.Empty).Replace("\\", "\\\\").Replace(",", "\\,");
			return string.Join("\\", subFormatStyle.Select(p => Escape(p.Key) + "," + Escape(p.Value)));
		}

		public static void ParseSubFormatStyle(string value, IDictionary<string, string> target)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			var name = new StringBuilder();
			var current = new StringBuilder();
			bool inValue = false;
			void Flush()
			{
				if (inValue)
				{
					target[name.ToString()] = current.ToString();
				}
				else if (current.Length > 0)
				{
					target[current.ToString()] = string.Empty;
				}
				name.Clear();
				current.Clear();
				inValue = false;
			}
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (c == '\\' && i + 1 < value.Length && (value[i + 1] == '\\' || value[i + 1] == ','))
				{
					current.Append(value[++i]);
				}
				else if (c == '\\')
				{
					Flush();
				}
				else if (c == ',' && !inValue)
				{
					name.Append(current);
					current.Clear();
					inValue = true;
				}
				else
				{
					current.Append(c);
				}
			}
			Flush();
		}
	}
}
