/*
 * Covers two areas of tokenizer resources. Number, measure and currency recognizer settings must
 * come back unchanged after being written to their binary form. Date and time patterns are
 * classified as short or long date or time, and those classes decide how custom patterns, or a
 * culture's own, are grouped into language resources.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.LanguageProcessing;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Xunit;

namespace Garletor.Language.Tests
{
	public class LanguageProcessingTests
	{
		[Fact]
		public void RecognizerResourcesSurviveTheirBinaryForm()
		{
			// Only the decimal separators are checked after the round trip; they come back as the
			// second argument given to the separator combination.
			NumberFSTEx numbers = NumberFSTEx.FromBinary(new NumberFSTEx { SeparatorCombinations = { new SeparatorCombination(".", ",", false) } }.ToBinary());
			Assert.Equal(",", numbers.SeparatorCombinations.Single().DecimalSeparators);

			MeasureFSTEx measures = new MeasureFSTEx();
			measures.UnitDefinitions.Add("km", new CustomUnitDefinition { Unit = Unit.Kilometer, CategoryName = "Length" });
			// A null unit definition is stored under its key and must still be there, as null,
			// after reading the binary form back.
			measures.UnitDefinitions.Add("xx", null);
			MeasureFSTEx read = MeasureFSTEx.FromBinary(measures.ToBinary());
			Assert.Equal(Unit.Kilometer, read.UnitDefinitions["km"].Unit);
			Assert.Null(read.UnitDefinitions["xx"]);

			CurrencyFormat euro = new CurrencyFormat { Symbol = "€", CurrencySymbolPositions = { CurrencySymbolPosition.Suffix } };
			Assert.Equal(CurrencySymbolPosition.Suffix, CurrencyFSTEx.FromBinary(new CurrencyFSTEx { CurrencyFormats = { euro } }.ToBinary()).CurrencyFormats.Single().CurrencySymbolPositions.Single());
		}

		[Fact]
		public void PatternsAreClassedAndGroupedIntoDateAndTimeResources()
		{
			Assert.Equal(DateTimePatternType.ShortDate, DateTimePatternComputer.ClassifyPattern("dd.MM.yyyy"));
			Assert.Equal(DateTimePatternType.LongDate, DateTimePatternComputer.ClassifyPattern("dddd, d MMMM yyyy"));
			Assert.Equal(DateTimePatternType.ShortTime, DateTimePatternComputer.ClassifyPattern("HH:mm 'Uhr'"));
			Assert.Equal(DateTimePatternType.LongTime, DateTimePatternComputer.ClassifyPattern("h:mm:ss tt"));
			// A pattern mixing date and time parts is Unknown, and so is one made only of quoted
			// literal text.
			Assert.Equal(DateTimePatternType.Unknown, DateTimePatternComputer.ClassifyPattern("dd.MM.yyyy HH:mm"));
			Assert.Equal(DateTimePatternType.Unknown, DateTimePatternComputer.ClassifyPattern("'today'"));

			CultureInfo de = CultureInfo.GetCultureInfo("de-DE");
			// The custom list holds a duplicate and the unclassifiable "x". The result is one
			// short-date resource holding "dd.MM.yy" once, followed by one long-date resource.
			// Duplicates are therefore removed, unknown patterns are dropped, and time kinds with
			// no patterns yield no resource.
			var custom = DateTimePatternComputer.GetDateTimeLanguageResources(de, null, new List<string> { "dd.MM.yy", "d. MMMM yyyy", "x", "dd.MM.yy" }, true);
			Assert.Equal(new[] { LanguageResourceType.ShortDateFormats, LanguageResourceType.LongDateFormats }, custom.Select(r => r.Item3).ToArray());
			Assert.Equal(new[] { "dd.MM.yy" }, custom[0].Item4.Patterns);

			// With no custom patterns and the last argument false, four resources come back, and
			// the first of them holds the culture's own short date pattern.
			var withCulture = DateTimePatternComputer.GetDateTimeLanguageResources(de, null, new List<string>(), false);
			Assert.Equal(4, withCulture.Count);
			Assert.Contains(de.DateTimeFormat.ShortDatePattern, withCulture[0].Item4.Patterns);
		}
	}
}
