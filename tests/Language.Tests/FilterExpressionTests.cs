/*
 * Checks that the filter parser reads operator precedence, quoted names and values, escapes and
 * the "chd" field as written, that parsed filters evaluate against translation units, and that
 * each kind of malformed text is refused with its own error code. Both tests build their field set
 * through Fields and their units through Unit, so the field names, types and picklist items used
 * in the filter strings must match those two helpers.
 */
using System;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Xunit;

namespace Garletor.Language.Tests
{
	public class FilterExpressionTests
	{
		/// <summary>
		/// Defines four fields: a single string, an integer, a multiple string, and a single
		/// picklist whose only item is "Final", so any other Status value fails to parse.
		/// </summary>
		private static FieldDefinitions Fields()
		{
			FieldDefinitions fields = new FieldDefinitions();
			fields.Add(new Field("Client", FieldValueType.SingleString));
			fields.Add(new Field("FileIndex", FieldValueType.Integer));
			fields.Add(new Field("Tags", FieldValueType.MultipleString));
			PicklistField status = new PicklistField("Status", FieldValueType.SinglePicklist);
			status.Picklist.Add("Final");
			fields.Add(status);
			return fields;
		}

		private static TranslationUnit Unit(string client, int fileIndex, int changedInMonth, params string[] tags)
		{
			// Only the month of the change date varies, and the day and year stay fixed, so month
			// 3 falls after the "2024-02-01" bound used by the first test while month 1 falls
			// before it. No Status value is ever added to a unit.
			TranslationUnit unit = new TranslationUnit { SystemFields = new SystemFields { ChangeDate = new DateTime(2024, changedInMonth, 15) }, FieldValues = new FieldValues() };
			unit.FieldValues.Add(new SingleStringFieldValue("Client", client));
			unit.FieldValues.Add(new IntFieldValue("FileIndex", fileIndex));
			unit.FieldValues.Add(new MultipleStringFieldValue("Tags", tags));
			return unit;
		}

		[Fact]
		public void FiltersAreReadAsWrittenAndApplyToUnits()
		{
			// & binds before |, ! before &; the expression's own text reads back the same.
			FilterExpression filter = FilterExpressionParser.Parse(
				"\"Client\" = \"Ac\\\"me\" & !(FileIndex < 3 | \"Tags\" Contains (\"a\", \"b\")) | Status != \"Final\" AND chd >= \"2024-02-01\"", Fields());

			// The first three units have the matching client and a January date. The right-hand
			// alternative therefore fails for them, and the result turns on the negated group. A
			// FileIndex of 2 makes the group true, so the filter is false. Tags {"a"} leave the
			// group false, so the filter is true, while tags {"a", "b"} satisfy Contains. The
			// fourth unit's client differs, so it can only pass through the right-hand
			// alternative.
			Assert.True(filter.Evaluate(Unit("Ac\"me", 5, 1, "a")));
			Assert.False(filter.Evaluate(Unit("Ac\"me", 2, 1, "c")));
			Assert.False(filter.Evaluate(Unit("Ac\"me", 5, 1, "a", "b")));
			Assert.True(filter.Evaluate(Unit("Acme", 5, 3)));
			// Printing the parsed filter, parsing that text and printing again gives identical
			// text.
			Assert.Equal(filter.ToString(), FilterExpressionParser.Parse(filter.ToString(), Fields()).ToString());

			// The form the analysis writes for its file index penalty.
			Assert.True(new FilterExpressionParser(Fields()).Parse("FileIndex=3").Evaluate(Unit("x", 3, 1)));
		}

		/// <summary>
		/// Each row triggers exactly one error. "Owner" is not in Fields, "Draft" is not in the
		/// Status picklist, a value quoted but ending in a backslash leaves the escape unfinished,
		/// and Tags, being multi-valued, needs its values in brackets.
		/// </summary>
		[Theory]
		[InlineData("", ErrorCode.ErrorFilterPrematureEndOfInput)]
		[InlineData("(Client = \"x\"", ErrorCode.ErrorFilterUnbalancedParenthesis)]
		[InlineData("Client = \"x\")", ErrorCode.ErrorFilterUnbalancedParenthesis)]
		[InlineData("Client = \"x\" Client", ErrorCode.ErrorFilterTrailingJunk)]
		[InlineData("\"Client = x", ErrorCode.ErrorFilterFieldNameNotSurroundedByDoubleQuotes)]
		[InlineData("\"\" = \"x\"", ErrorCode.ErrorFilterEmptyFieldName)]
		[InlineData("Owner = \"x\"", ErrorCode.ErrorFilterInvalidFieldName)]
		[InlineData("= \"x\"", ErrorCode.ErrorFilterExpectFieldName)]
		[InlineData("Client x", ErrorCode.ErrorFilterOperatorExpected)]
		[InlineData("Client = x", ErrorCode.ErrorFilterValueNotSurroundedByDoubleQuotes)]
		[InlineData("Client = \"x\", \"y\"", ErrorCode.ErrorFilterMultipleValuesNotBracketed)]
		[InlineData("Tags = \"x\"", ErrorCode.ErrorFilterMultivalueFieldNotBracketed)]
		[InlineData("FileIndex = \"three\"", ErrorCode.ErrorFilterFieldRequiresIntegerValue)]
		[InlineData("chd < \"yesterday\"", ErrorCode.ErrorFilterCannotParseDate)]
		[InlineData("Status = \"Draft\"", ErrorCode.ErrorFilterPicklistItemNotFound)]
		[InlineData("Client = \"x\\", ErrorCode.ErrorFilterTrailingBackslash)]
		public void MalformedFiltersAreRejected(string text, ErrorCode expected)
		{
			// Only LanguagePlatformException satisfies Assert.Throws here; any other exception
			// type fails the row.
			LanguagePlatformException error = Assert.Throws<LanguagePlatformException>(() => FilterExpressionParser.Parse(text, Fields()));
			Assert.Equal(expected, error.ErrorCode);
		}
	}
}
