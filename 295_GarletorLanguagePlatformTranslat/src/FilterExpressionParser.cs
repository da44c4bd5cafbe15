using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Reads a filter expression written as text, such as
	/// <c>"Client" = "Acme" &amp; !("Usage" &lt; 3 | "Tags" Contains ("a", "b"))</c>, against the
	/// fields of a translation memory, into the expression classes. A condition names a field
	/// (in double quotes, or bare when it is a plain word), an operator (=, !=, &lt;&gt;, &lt;, &lt;=,
	/// &gt;, &gt;=, or one of <see cref="AtomicExpression.Operator"/>'s names) and a value: a number
	/// for an integer field, else text in double quotes (with \" and \\ for a quote and a
	/// backslash), a list in parentheses for a field of several values. Conditions are joined with
	/// &amp; (AND), | (OR) and ! (NOT), in that order of binding, and grouped with parentheses; this
	/// is also what the expressions' ToString writes. Errors are language platform exceptions with
	/// the filter error codes.
	/// </summary>
	public class FilterExpressionParser
	{
		private readonly FieldDefinitions _fields;
		private string _text;
		private int _position;

		public FilterExpressionParser(FieldDefinitions fields)
		{
			_fields = fields;
		}

		public static FilterExpression Parse(string expression, FieldDefinitions fields)
		{
			return new FilterExpressionParser(fields).Parse(expression);
		}

		public FilterExpression Parse(string expression)
		{
			_text = expression ?? string.Empty;
			_position = 0;
			FilterExpression result = ParseDisjunction();
			SkipSpace();
			if (_position < _text.Length)
				throw Error(_text[_position] == ')' ? ErrorCode.ErrorFilterUnbalancedParenthesis : ErrorCode.ErrorFilterTrailingJunk);
			return result;
		}

		private FilterExpression ParseDisjunction()
		{
			FilterExpression left = ParseConjunction();
			while (TakeConnector('|', "OR"))
				left = new ComposedExpression(left, ComposedExpression.Operator.Or, ParseConjunction());
			return left;
		}

		private FilterExpression ParseConjunction()
		{
			FilterExpression left = ParseUnary();
			while (TakeConnector('&', "AND"))
				left = new ComposedExpression(left, ComposedExpression.Operator.And, ParseUnary());
			return left;
		}

		private FilterExpression ParseUnary()
		{
			SkipSpace();
			if (AtEnd)
				throw Error(ErrorCode.ErrorFilterPrematureEndOfInput);
			if (TakeConnector('!', "NOT"))
				return new ComposedExpression(ParseUnary(), ComposedExpression.Operator.Not, null);
			if (Take('('))
			{
				FilterExpression inner = ParseDisjunction();
				SkipSpace();
				if (!Take(')'))
					throw Error(ErrorCode.ErrorFilterUnbalancedParenthesis);
				return inner;
			}
			Field field = ParseField();
			AtomicExpression.Operator op = ParseOperator();
			return new AtomicExpression(ParseValue(field), op);
		}

		private Field ParseField()
		{
			string name;
			if (Take('"'))
			{
				int close = _text.IndexOf('"', _position);
				if (close < 0)
					throw Error(ErrorCode.ErrorFilterFieldNameNotSurroundedByDoubleQuotes);
				name = _text.Substring(_position, close - _position);
				_position = close + 1;
				if (name.Length == 0)
					throw Error(ErrorCode.ErrorFilterEmptyFieldName);
			}
			else
			{
				name = TakeWord();
				if (name.Length == 0)
					throw Error(ErrorCode.ErrorFilterExpectFieldName);
			}

			Field field = _fields?.Lookup(name);
			if (field != null)
				return field;
			if (Field.IsSystemFieldName(name))
				return new Field(name, SystemFieldType(name));
			throw Error(ErrorCode.ErrorFilterInvalidFieldName, name);
		}

		/// <summary>
		/// The types of the system fields, as translation units give their values.
		/// </summary>
		private static FieldValueType SystemFieldType(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "crd":
				case "chd":
				case "usd":
					return FieldValueType.DateTime;
				case "usc":
				case "sourceplainlength":
				case "targetplainlength":
					return FieldValueType.Integer;
				default:
					return FieldValueType.SingleString;
			}
		}

		private AtomicExpression.Operator ParseOperator()
		{
			SkipSpace();
			if (AtEnd)
				throw Error(ErrorCode.ErrorFilterPrematureEndOfInput);
			string[] symbols = { "<=", ">=", "!=", "<>", "=", "<", ">" };
			AtomicExpression.Operator[] operators =
			{
				AtomicExpression.Operator.SmallerEqual, AtomicExpression.Operator.GreaterEqual, AtomicExpression.Operator.NotEqual,
				AtomicExpression.Operator.NotEqual, AtomicExpression.Operator.Equal, AtomicExpression.Operator.Smaller, AtomicExpression.Operator.Greater
			};
			for (int i = 0; i < symbols.Length; i++)
			{
				if (string.CompareOrdinal(_text, _position, symbols[i], 0, symbols[i].Length) == 0)
				{
					_position += symbols[i].Length;
					return operators[i];
				}
			}
			string word = TakeWord();
			foreach (AtomicExpression.Operator op in Enum.GetValues(typeof(AtomicExpression.Operator)))
			{
				if (string.Equals(word, op.ToString(), StringComparison.OrdinalIgnoreCase))
					return op;
			}
			throw Error(ErrorCode.ErrorFilterOperatorExpected);
		}

		private FieldValue ParseValue(Field field)
		{
			SkipSpace();
			if (AtEnd)
				throw Error(ErrorCode.ErrorFilterPrematureEndOfInput);
			if (field.IsMultipleValue)
			{
				if (!Take('('))
					throw Error(ErrorCode.ErrorFilterMultivalueFieldNotBracketed, field.Name);
				List<string> values = new List<string>();
				do
				{
					values.Add(ReadValue(field));
					SkipSpace();
				}
				while (Take(','));
				if (!Take(')'))
					throw Error(AtEnd ? ErrorCode.ErrorFilterPrematureEndOfInput : ErrorCode.ErrorFilterMultipleValuesNotBracketed, field.Name);
				if (field.ValueType == FieldValueType.MultipleString)
					return new MultipleStringFieldValue(field.Name, values);
				return new MultiplePicklistFieldValue(field.Name, values.Select(v => PicklistItem(field, v)));
			}

			string value = ReadValue(field);
			SkipSpace();
			if (!AtEnd && _text[_position] == ',')
				throw Error(ErrorCode.ErrorFilterMultipleValuesNotBracketed, field.Name);
			switch (field.ValueType)
			{
				case FieldValueType.Integer:
					int number;
					if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
						throw Error(ErrorCode.ErrorFilterFieldRequiresIntegerValue, field.Name);
					return new IntFieldValue(field.Name, number);
				case FieldValueType.DateTime:
					DateTime date;
					if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out date))
						throw Error(ErrorCode.ErrorFilterCannotParseDate, value);
					return new DateTimeFieldValue(field.Name, date);
				case FieldValueType.SinglePicklist:
					return new SinglePicklistFieldValue(field.Name, PicklistItem(field, value));
				default:
					return new SingleStringFieldValue(field.Name, value);
			}
		}

		/// <summary>
		/// One value: text in double quotes, or, for an integer field, a bare number.
		/// </summary>
		private string ReadValue(Field field)
		{
			SkipSpace();
			if (AtEnd)
				throw Error(ErrorCode.ErrorFilterPrematureEndOfInput);
			if (!Take('"'))
			{
				if (field.ValueType != FieldValueType.Integer)
					throw Error(ErrorCode.ErrorFilterValueNotSurroundedByDoubleQuotes, field.Name);
				int start = _position;
				if (!AtEnd && (_text[_position] == '-' || _text[_position] == '+'))
					_position++;
				while (!AtEnd && char.IsDigit(_text[_position]))
					_position++;
				return _text.Substring(start, _position - start);
			}

			System.Text.StringBuilder value = new System.Text.StringBuilder();
			while (!AtEnd && _text[_position] != '"')
			{
				if (_text[_position] == '\\')
				{
					if (++_position == _text.Length)
						throw Error(ErrorCode.ErrorFilterTrailingBackslash);
				}
				value.Append(_text[_position++]);
			}
			if (!Take('"'))
				throw Error(ErrorCode.ErrorFilterValueNotSurroundedByDoubleQuotes, field.Name);
			return value.ToString();
		}

		/// <summary>
		/// The picklist item of that name; a field that lists its items takes no other.
		/// </summary>
		private PicklistItem PicklistItem(Field field, string name)
		{
			PicklistItems items = (field as PicklistField)?.Picklist;
			if (items == null || items.Count == 0)
				return new PicklistItem(name);
			PicklistItem item = items.Lookup(name);
			if (item == null)
				throw Error(ErrorCode.ErrorFilterPicklistItemNotFound, name);
			return new PicklistItem(item);
		}

		private bool AtEnd => _position >= _text.Length;

		private void SkipSpace()
		{
			while (!AtEnd && char.IsWhiteSpace(_text[_position]))
				_position++;
		}

		private bool Take(char c)
		{
			if (AtEnd || _text[_position] != c)
				return false;
			_position++;
			return true;
		}

		/// <summary>
		/// Takes a connector, as its symbol or its word; "!" followed by "=" is no connector.
		/// </summary>
		private bool TakeConnector(char symbol, string word)
		{
			SkipSpace();
			if (!AtEnd && _text[_position] == symbol && !(symbol == '!' && _position + 1 < _text.Length && _text[_position + 1] == '='))
			{
				_position++;
				return true;
			}
			int end = _position + word.Length;
			if (end <= _text.Length && string.Compare(_text, _position, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
				&& (end == _text.Length || !char.IsLetterOrDigit(_text[end]) && _text[end] != '_'))
			{
				_position = end;
				return true;
			}
			return false;
		}

		private string TakeWord()
		{
			int start = _position;
			while (!AtEnd && (char.IsLetterOrDigit(_text[_position]) || _text[_position] == '_'))
				_position++;
			return _text.Substring(start, _position - start);
		}

		private LanguagePlatformException Error(ErrorCode code, string data = null)
		{
			return new LanguagePlatformException(code, data ?? _text);
		}
	}
}
