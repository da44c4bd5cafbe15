/*
 * Reads a three-unit TMX document from a string into a new memory on the shared database fixture,
 * searches that memory, and writes its units back out as TMX. Reader events are filtered down to
 * TUEvent payloads, and those units go to AddTranslationUnits. The stored units are then pulled
 * back through an iterator and passed to a TMXWriter, after a start-of-input event that carries
 * the memory's field declarations. The assertions on the written text check that a picklist field,
 * a creation attribute and a bpt/ept tag pair all survive the full round trip.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.IO.TMX;
using Garletor.LanguagePlatform.TranslationMemory;
using Xunit;
using Action = Garletor.LanguagePlatform.TranslationMemory.Action;
using TM = Garletor.LanguagePlatform.TranslationMemory.TranslationMemory;

namespace Garletor.Language.Tests
{
	/// <summary>
	/// TMX read into a memory on the database GARLETOR_TEST_PG names, searched, and written out again.
	/// </summary>
	public class TmxMemoryTests : IClassFixture<TranslationMemoryDatabase>
	{
		/// <summary>
		/// The memory's language pair and the reader context are both built from these two
		/// cultures, matching the two xml:lang codes in the document.
		/// </summary>
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");
		/// <summary>
		/// Every test in the class shares this fixture through IClassFixture, so each test creates
		/// its own uniquely named memory instead of relying on an empty database.
		/// </summary>
		private readonly TranslationMemoryDatabase _db;

		public TmxMemoryTests(TranslationMemoryDatabase db)
		{
			_db = db;
		}

		/// <summary>
		/// The first unit carries a picklist property, creation attributes and a bpt/ept pair
		/// around one word, the second unit is plain, and the third has a target seg holding only a
		/// space, which the import is expected to reject.
		/// </summary>
		private const string Tmx = "<?xml version=\"1.0\"?><tmx version=\"1.4\"><header srclang=\"en-US\" creationtool=\"x\" datatype=\"xml\" segtype=\"sentence\" adminlang=\"en\" o-tmf=\"x\">"
			+ "<prop type=\"x-Client:SinglePicklist\">ACME</prop></header><body>"
			+ "<tu creationid=\"ann\" creationdate=\"20240102T030405Z\"><prop type=\"x-Client:SinglePicklist\">ACME</prop>"
			+ "<tuv xml:lang=\"en-US\"><seg>Open the <bpt i=\"1\" type=\"b\"/>cover<ept i=\"1\"/>.</seg></tuv>"
			+ "<tuv xml:lang=\"de-DE\"><seg>Öffnen Sie die <bpt i=\"1\" type=\"b\"/>Abdeckung<ept i=\"1\"/>.</seg></tuv></tu>"
			+ "<tu><tuv xml:lang=\"en-US\"><seg>Close the cover.</seg></tuv><tuv xml:lang=\"de-DE\"><seg>Schließen Sie die Abdeckung.</seg></tuv></tu>"
			+ "<tu><tuv xml:lang=\"en-US\"><seg>No translation.</seg></tuv><tuv xml:lang=\"de-DE\"><seg> </seg></tuv></tu>"
			+ "</body></tmx>";

		[Fact]
		public void TmxUnitsGoIntoAMemoryAreFoundAndComeOutAsTmxAgain()
		{
			// The GUID suffix keeps this memory from clashing with memories created by other tests
			// or earlier runs on the same database.
			string name = "tmx-" + Guid.NewGuid().ToString("N");
			TM tm = new TM(_db.Service, _db.Container, name);
			tm.Create(new TranslationMemorySetup { Name = name, LanguageDirection = new LanguagePair(En, De) });

			List<TranslationUnit> read = new List<TranslationUnit>();
			// The middle boolean is the one TmxTests passes as resolveNeutral; the context fixes
			// en-US as source and de-DE as target.
			using (TMXReader reader = new TMXReader(new StringReader(Tmx), new TMXReaderSettings(new TUStreamContext(En, De), false, true, false)))
			{
				// Read returns null once the input is used up; events that are not TUEvents, such
				// as the start and end of input, are skipped.
				for (Event e = reader.Read(); e != null; e = reader.Read())
					if (e is TUEvent tu)
						read.Add(tu.TranslationUnit);
			}
			// AddToSetup lets the field named by the TMX property join the memory's setup instead
			// of failing the import; results come back one per unit, in input order.
			ImportResult[] results = tm.AddTranslationUnits(read.ToArray(), new ImportSettings { NewFields = ImportSettings.NewFieldsOption.AddToSetup });
			Assert.Equal(new[] { Action.Add, Action.Add, Action.Error }, results.Select(r => r.Action).ToArray());
			// The whitespace-only target of the third unit is what gives this error.
			Assert.Equal(ErrorCode.EmptyTargetSegment, results[2].ErrorCode);

			Segment query = new Segment(En);
			// The query rebuilds the first source, with tag name b and id 1 in the bpt/ept
			// positions, so a score of 100 shows the pair was read as a matching start and end
			// tag.
			query.AddRange(new SegmentElement[] { new Text("Open the "), new Tag(TagType.Start, "b", 1), new Text("cover"), new Tag(TagType.End, "b", 1), new Text(".") });
			SearchResult found = tm.SearchSegment(new SearchSettings(), query).Results.First();
			Assert.Equal(100, found.ScoringResult.Match);
			// ToPlain leaves the tag pair out, so only the German text is compared.
			Assert.Equal("Öffnen Sie die Abdeckung.", found.MemoryTranslationUnit.TargetSegment.ToPlain());
			// The field key is the part of the property type between the prefix and the colon.
			Assert.Equal("ACME", found.MemoryTranslationUnit.FieldValues["Client"].GetValueString());

			// The iterator is passed by reference, so GetTranslationUnits can move it on; only one
			// call is made here.
			RegularIterator iterator = new RegularIterator(10);
			StringWriter output = new StringWriter();
			using (TMXWriter writer = new TMXWriter(output))
			{
				// The start event must be emitted before any unit and carries the setup's field
				// declarations, including the one added during import.
				writer.Emit(new TMXStartOfInputEvent(En.Name, tm.Setup.FieldDeclarations));
				foreach (TranslationUnit unit in tm.GetTranslationUnits(ref iterator))
					writer.Emit(new TUEvent(unit));
			}
			string tmx = output.ToString();
			Assert.Contains("<prop type=\"x-Client:SinglePicklist\">ACME</prop>", tmx);
			Assert.Contains("creationid=\"ann\"", tmx);
			// The writer emits a space before the self-closing slash, so the expected text differs
			// from the <bpt .../> form in the input.
			Assert.Contains("<bpt i=\"1\" type=\"b\" />Abdeckung<ept i=\"1\" />", tmx);
		}
	}
}
