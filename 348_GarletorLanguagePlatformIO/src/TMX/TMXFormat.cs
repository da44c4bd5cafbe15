using System;
using System.Globalization;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.IO.TMX
{
	/// <summary>
	/// The names the reader and writer share. Units keep their system fields in the tu attributes TMX 1.4
	/// defines, everything else in props: "x-NAME:TYPE" for a field value (one prop a value; in the header,
	/// one prop a picklist item, or one empty prop, declares the field), and x-ConfirmationLevel, x-Origin,
	/// x-Context ("hash1, hash2"), x-IdContext, x-StructureContext and x-LastUsedBy for the rest. Tags are
	/// bpt/ept (start and end: i is the anchor, x the alignment anchor, type the tag id), ph (standalone;
	/// placeholders and locked content have the type x-placeholder:ID or x-locked:ID and their text as
	/// content) and it (unmatched start or end). The memory keeps no native code, so none is written.
	/// </summary>
	internal static class TMXFormat
	{
		public const string Version = "1.4";
		public const string AllLanguages = "*all*";
		public const string DateFormat = "yyyyMMdd'T'HHmmss'Z'";

		public const string ConfirmationLevelProp = "x-ConfirmationLevel";
		public const string OriginProp = "x-Origin";
		public const string ContextProp = "x-Context";
		public const string IdContextProp = "x-IdContext";
		public const string StructureContextProp = "x-StructureContext";
		public const string LastUsedByProp = "x-LastUsedBy";

		public const string PlaceholderType = "x-placeholder";
		public const string LockedContentType = "x-locked";

		public static readonly string[] KnownVersions = { "1.1", "1.2", "1.3", "1.4", "1.4a", "1.4b" };

		public static string FormatDate(DateTime date)
		{
			return (date.Kind == DateTimeKind.Local ? date.ToUniversalTime() : date).ToString(DateFormat, CultureInfo.InvariantCulture);
		}

		public static DateTime? ParseDate(string s)
		{
			DateTime d;
			if (string.IsNullOrEmpty(s) || !DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture,
				DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out d))
				return null;
			return d;
		}

		public static string FieldPropType(Field field)
		{
			return FieldPropType(field.Name, field.ValueType);
		}

		public static string FieldPropType(string name, FieldValueType type)
		{
			return "x-" + name + ":" + type;
		}

		/// <summary>
		/// Splits a prop type into a field name and, where it ends in ":TYPE", the field's type.
		/// </summary>
		public static string ParseFieldPropType(string propType, out FieldValueType? type)
		{
			type = null;
			string name = propType.StartsWith("x-", StringComparison.Ordinal) ? propType.Substring(2) : propType;
			int colon = name.LastIndexOf(':');
			FieldValueType t;
			if (colon > 0 && Enum.TryParse(name.Substring(colon + 1), false, out t) && t != FieldValueType.Unknown)
			{
				type = t;
				name = name.Substring(0, colon);
			}
			return name;
		}

		public static CultureInfo GetCulture(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			try
			{
				return CultureInfo.GetCultureInfo(name);
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
