/*
 * Evaluates one field condition against a unit's field values. Evaluate looks the field up by the
 * name of the expression's value and dispatches on the operator to Compare, Contains or Matches,
 * which treat multiple-value fields as sets of texts. Validate checks the field against the
 * memory's definitions, and ToString writes the condition back as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// A comparison of one field with a value.
	/// </summary>
	[DataContract]
	public class AtomicExpression : FilterExpression
	{
		[DataContract]
		public enum Operator
		{
			[EnumMember] Equal,
			[EnumMember] NotEqual,
			[EnumMember] Smaller,
			[EnumMember] SmallerEqual,
			[EnumMember] Greater,
			[EnumMember] GreaterEqual,
			[EnumMember] Contains,
			[EnumMember] ContainsNot,
			[EnumMember] Matches,
			[EnumMember] MatchesNot
		}

		public AtomicExpression()
		{
		}

		public AtomicExpression(FieldValue value, Operator op)
		{
			Value = value ?? throw new ArgumentNullException(nameof(value));
			Op = op;
		}

		[DataMember]
		public FieldValue Value { get; set; }

		[DataMember]
		public Operator Op { get; set; }

		public override bool Evaluate(ITypedKeyValueContainer values)
		{
			// A field the unit lacks makes every positive operator false and every negated one
			// (NotEqual, ContainsNot, MatchesNot) true, as the null checks below show.
			FieldValue actual = values.GetValue(Value.Name);
			switch (Op)
			{
				case Operator.Equal:
					return actual != null && Compare(actual) == 0;
				case Operator.NotEqual:
					return actual == null || Compare(actual) != 0;
				case Operator.Smaller:
					return actual != null && Compare(actual) < 0;
				case Operator.SmallerEqual:
					return actual != null && Compare(actual) <= 0;
				case Operator.Greater:
					return actual != null && Compare(actual) > 0;
				case Operator.GreaterEqual:
					return actual != null && Compare(actual) >= 0;
				case Operator.Contains:
					return actual != null && Contains(actual);
				case Operator.ContainsNot:
					return actual == null || !Contains(actual);
				case Operator.Matches:
					return actual != null && Matches(actual);
				case Operator.MatchesNot:
					return actual == null || !Matches(actual);
				default:
					throw new LanguagePlatformException(ErrorCode.ErrorInFilterExpression, Op.ToString());
			}
		}

		/// <summary>
		/// Compares the actual value with the expression's value: dates and integers by value,
		/// strings and picklist values by text (ignoring case); a multiple value equals when it
		/// holds the same values.
		/// </summary>
		private int Compare(FieldValue actual)
		{
			DateTimeFieldValue d = actual as DateTimeFieldValue;
			if (d != null && Value is DateTimeFieldValue)
				return d.Value.CompareTo(((DateTimeFieldValue)Value).Value);
			IntFieldValue i = actual as IntFieldValue;
			if (i != null && Value is IntFieldValue)
				return i.Value.CompareTo(((IntFieldValue)Value).Value);
			// Multiple values only support equality: the result is 0 for the same set of texts and
			// 1 otherwise, so Smaller is never true and Greater is true whenever the sets differ.
			// Example: actual {"a","B"} against value {"b","A"} gives 0, since case, order and
			// duplicates are ignored.
			if (IsMultiple(actual))
			{
				HashSet<string> a = new HashSet<string>(Texts(actual), StringComparer.OrdinalIgnoreCase);
				return a.SetEquals(Texts(Value)) ? 0 : 1;
			}
			// This line is also reached when only one side is a date or an integer, and then their
			// text forms are compared ordinally, ignoring case.
			return string.Compare(actual.GetValueString(), Value.GetValueString(), StringComparison.OrdinalIgnoreCase);
		}

		private bool Contains(FieldValue actual)
		{
			if (IsMultiple(actual))
			{
				HashSet<string> a = new HashSet<string>(Texts(actual), StringComparer.OrdinalIgnoreCase);
				// Every text of the expression's value must appear in the actual set. Example:
				// actual {"red","green"} contains {"Green"}, so the result is true. An empty value
				// set is always contained.
				return Texts(Value).All(a.Contains);
			}
			string s = actual.GetValueString() ?? string.Empty;
			string v = Value.GetValueString() ?? string.Empty;
			// Single values use a case-insensitive substring search, so an empty value string is
			// found in any text and Contains is then true.
			return CultureInfo.InvariantCulture.CompareInfo.IndexOf(s, v, CompareOptions.IgnoreCase) >= 0;
		}

		private bool Matches(FieldValue actual)
		{
			string pattern = Value.GetValueString() ?? string.Empty;
			// The pattern is built on each call and may match anywhere in a text, since it is not
			// anchored. A multiple value matches when any one of its texts does, and an invalid
			// pattern makes the Regex constructor throw.
			Regex rx = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			return Texts(actual).Any(t => t != null && rx.IsMatch(t));
		}

		private static bool IsMultiple(FieldValue v)
		{
			return v is MultipleStringFieldValue || v is MultiplePicklistFieldValue;
		}

		private static IEnumerable<string> Texts(FieldValue v)
		{
			MultipleStringFieldValue ms = v as MultipleStringFieldValue;
			if (ms != null)
				return ms.Values;
			MultiplePicklistFieldValue mp = v as MultiplePicklistFieldValue;
			if (mp != null)
				return mp.Values.Select(p => p.Name);
			return new[] { v.GetValueString() };
		}

		public override void Validate(FieldDefinitions fields, bool allowSystemFields)
		{
			// System fields need no definition, so they are accepted or refused only by the flag
			// and never reach the type check.
			if (Field.IsSystemFieldName(Value.Name))
			{
				if (!allowSystemFields)
					throw new LanguagePlatformException(ErrorCode.ErrorFilterInvalidFieldName, Value.Name);
				return;
			}
			Field f = fields?.Lookup(Value.Name);
			if (f == null)
				throw new LanguagePlatformException(ErrorCode.ErrorFilterUnknownField, Value.Name);
			// Comparable maps multiple types to their single forms, so a single-string value may
			// filter a multiple-string field and the reverse. Differing base types such as integer
			// and string still throw.
			if (Comparable(f.ValueType) != Comparable(Value.ValueType))
				throw new LanguagePlatformException(ErrorCode.TMIncompatibleFieldTypes, Value.Name);
		}

		private static FieldValueType Comparable(FieldValueType t)
		{
			switch (t)
			{
				case FieldValueType.MultipleString: return FieldValueType.SingleString;
				case FieldValueType.MultiplePicklist: return FieldValueType.SinglePicklist;
				default: return t;
			}
		}

		public override IEnumerable<string> GetFieldNames()
		{
			yield return Value.Name;
		}

		/// <summary>
		/// The condition as <see cref="FilterExpressionParser"/> reads it: an integer bare, several
		/// values in parentheses, any other value in double quotes.
		/// </summary>
		public override string ToString()
		{
			string value;
			switch (Value.ValueType)
			{
				case FieldValueType.Integer:
					value = Value.GetValueString();
					break;
				case FieldValueType.MultipleString:
				case FieldValueType.MultiplePicklist:
					value = "(" + Value.GetValueString() + ")";
					break;
				default:
					// Backslashes are escaped before quotes, otherwise the backslash added before
					// a quote would itself be doubled. Example: a"b\ becomes "a\"b\\".
					value = "\"" + (Value.GetValueString() ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
					break;
			}
			// The field name is quoted and the operator written by its enum name, for example
			// "Status" Equal "done".
			return "\"" + Value.Name + "\" " + Op + " " + value;
		}
	}
}
