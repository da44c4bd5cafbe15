/*
 * Exercises the TMX reader and writer without a database. Units are written and parsed back, and
 * documents built from string fragments are parsed under different language contexts and cleanup
 * modes. Read is the shared entry point, and it also checks the event order the reader must
 * produce: one TMXStartOfInputEvent, then TUEvents, one EndOfInputEvent, then null. Tmx and Tu
 * assemble a minimal 1.4 document and a two-variant unit, and ReadFault turns a failed Read into
 * its error code. The last test gzips a document into a temporary file and asks TMXTools for its
 * languages and its unit count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.IO.TMX;
using Garletor.LanguagePlatform.TranslationMemory;
using Xunit;

namespace Garletor.Language.Tests
{
	public class TmxTests
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

		/// <summary>
		/// Both optional parameters go into the reader settings: resolveNeutral as the middle
		/// boolean and mode as CleanupMode, which defaults to cleaned units only.
		/// </summary>
		private static List<TranslationUnit> Read(string tmx, CultureInfo source, CultureInfo target, bool resolveNeutral = true,
			ImportSettings.ImportTUProcessingMode mode = ImportSettings.ImportTUProcessingMode.ProcessCleanedTUOnly)
		{
			TMXReaderSettings settings = new TMXReaderSettings(new TUStreamContext(source, target), false, resolveNeutral, false) { CleanupMode = mode };
			List<TranslationUnit> units = new List<TranslationUnit>();
			using (TMXReader reader = new TMXReader(new StringReader(tmx), settings))
			{
				// The first event must be the header; any other type fails the assertion before a
				// single unit is collected.
				Assert.IsType<TMXStartOfInputEvent>(reader.Read());
				Event e;
				// The loop stops at the first event that is not a TUEvent; that event must be the
				// end of input, and the reader must return null afterwards.
				while ((e = reader.Read()) is TUEvent tu)
					units.Add(tu.TranslationUnit);
				Assert.IsType<EndOfInputEvent>(e);
				Assert.Null(reader.Read());
			}
			return units;
		}

		/// <summary>
		/// The header has no properties, so no fields are declared; srclang defaults to en-US,
		/// which the invariant-culture read below relies on.
		/// </summary>
		private static string Tmx(string body, string srclang = "en-US")
		{
			return "<?xml version=\"1.0\"?><tmx version=\"1.4\"><header srclang=\"" + srclang + "\" creationtool=\"t\" datatype=\"xml\" segtype=\"sentence\" adminlang=\"en\" o-tmf=\"t\"/><body>"
				+ body + "</body></tmx>";
		}

		/// <summary>
		/// Segment text is inserted without escaping, so callers can pass inline markup such as
		/// bpt, ept or x elements.
		/// </summary>
		private static string Tu(string lang1, string seg1, string lang2, string seg2)
		{
			return "<tu><tuv xml:lang=\"" + lang1 + "\"><seg>" + seg1 + "</seg></tuv><tuv xml:lang=\"" + lang2 + "\"><seg>" + seg2 + "</seg></tuv></tu>";
		}

		[Fact]
		public void UnitsWrittenAsTmxAreReadBackWithTagsFieldsAndSystemFields()
		{
			// Only this picklist field goes into the header's definitions; the string and int
			// values added to the unit have no declaration.
			PicklistField client = new PicklistField("Client", FieldValueType.SinglePicklist);
			client.Picklist.Add("ACME");
			Segment source = new Segment(En);
			source.Add("Click ");
			source.Add(new Tag(TagType.Start, "b", 1, 1, null));
			source.Add("Save");
			source.Add(new Tag(TagType.End, "b", 1, 1, null));
			// A placeholder with id 2 and text {name} appears in both segments, so the round trip
			// covers a placeholder as well as a start/end pair.
			source.Add(new Tag(TagType.TextPlaceholder, "v", 2, 2, "{name}"));
			Segment target = new Segment(De);
			target.Add(new Tag(TagType.Start, "b", 1, 1, null));
			target.Add("Speichern");
			target.Add(new Tag(TagType.End, "b", 1, 1, null));
			target.Add(" klicken ");
			target.Add(new Tag(TagType.TextPlaceholder, "v", 2, 2, "{name}"));
			TranslationUnit unit = new TranslationUnit(source, target) { ConfirmationLevel = ConfirmationLevel.ApprovedSignOff };
			unit.SystemFields.CreationUser = "ann";
			unit.SystemFields.CreationDate = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
			unit.SystemFields.UseCount = 3;
			unit.FieldValues.Add(new SinglePicklistFieldValue("Client", new PicklistItem("ACME")));
			unit.FieldValues.Add(new MultipleStringFieldValue("Notes", new[] { "one", "two" }));
			unit.FieldValues.Add(new IntFieldValue("Rank", 7));
			// This context pair is looked up again after the read through HasContext.
			unit.AddContext(new TuContext(11, 22));

			StringWriter text = new StringWriter();
			using (TMXWriter writer = new TMXWriter(text))
			{
				// The header event comes first, and TUsWritten is read before disposal, so it
				// counts only the single TUEvent.
				writer.Emit(new TMXStartOfInputEvent("en-US", new FieldDefinitions(new Field[] { client })));
				writer.Emit(new TUEvent(unit));
				writer.Emit(new EndOfInputEvent());
				Assert.Equal(1, writer.TUsWritten);
			}

			TranslationUnit read;
			using (TMXReader reader = new TMXReader(new StringReader(text.ToString()), new TMXReaderSettings(new TUStreamContext(En, De), false, true, false)))
			{
				TMXStartOfInputEvent header = (TMXStartOfInputEvent)reader.Read();
				// The picklist names come from the header alone, before any unit is read.
				Assert.Equal(new[] { "ACME" }, ((PicklistField)header.Fields["Client"]).Picklist.GetNames());
				read = ((TUEvent)reader.Read()).TranslationUnit;
			}
			// Whole segments are compared with the originals, tags included, in both directions.
			Assert.Equal(source, read.SourceSegment);
			Assert.Equal(target, read.TargetSegment);
			Assert.Equal(ConfirmationLevel.ApprovedSignOff, read.ConfirmationLevel);
			Assert.Equal("ann", read.SystemFields.CreationUser);
			// The UTC date set above must read back as an equal value.
			Assert.Equal(unit.SystemFields.CreationDate, read.SystemFields.CreationDate);
			Assert.Equal(3, read.SystemFields.UseCount);
			Assert.Equal("ACME", read.FieldValues["Client"].GetValueString());
			Assert.Equal(new[] { "one", "two" }, ((MultipleStringFieldValue)read.FieldValues["Notes"]).Values);
			Assert.Equal(7, ((IntFieldValue)read.FieldValues["Rank"]).Value);
			Assert.True(read.Contexts.HasContext(new TuContext(11, 22)));
			// Units read from TMX are marked with the TMX format.
			Assert.Equal(TranslationUnitFormat.TMX, read.Format);
		}

		[Fact]
		public void ReaderTakesTheContextsDirectionAndPassesOverOthers()
		{
			// The three units run en-GB to de-DE, fr-FR to de-DE and de-DE to en-US, and all are
			// read with an en-US to de-DE context.
			string tmx = Tmx(Tu("en-GB", "Colour", "de-DE", "Farbe") + Tu("fr-FR", "Couleur", "de-DE", "Farbe") + Tu("de-DE", "Rot", "en-US", "Red"));
			List<TranslationUnit> neutral = Read(tmx, En, De);
			// With resolveNeutral, en-GB stands in for en-US and keeps its own culture, the French
			// unit is passed over, and the third unit is read with its variants swapped so that
			// English is the source.
			Assert.Equal(new[] { "Colour", "Red" }, neutral.Select(u => u.SourceSegment.ToPlain()));
			Assert.Equal("en-GB", neutral[0].SourceSegment.Culture.Name);
			// Without resolveNeutral, only an exact en-US variant qualifies, which leaves just the
			// swapped third unit.
			Assert.Equal(new[] { "Red" }, Read(tmx, En, De, resolveNeutral: false).Select(u => u.SourceSegment.ToPlain()));

			// The invariant culture takes the document's source language, then the other variant.
			List<TranslationUnit> any = Read(Tmx(Tu("de-DE", "Rot", "en-US", "Red")), CultureInfo.InvariantCulture, CultureInfo.InvariantCulture);
			// English becomes the source because the header's srclang is en-US, even though de-DE
			// is the first variant in the unit.
			Assert.Equal("Red", any.Single().SourceSegment.ToPlain());
			Assert.Equal("de-DE", any.Single().TargetSegment.Culture.Name);
		}

		[Fact]
		public void CleanedUnitsLoseSurplusWhiteSpaceAndUnmatchedTagsStayUnmatched()
		{
			// The source has runs of spaces and a bpt with no ept; the target has an ept whose id
			// 4 has no partner, plus a trailing space.
			string tmx = Tmx(Tu("en-US", "  Two   words <bpt i=\"1\"/>open", "de-DE", "Zwei <ept i=\"4\"/>Wörter "));
			TranslationUnit cleaned = Read(tmx, En, De).Single();
			// Cleanup trims the ends and collapses inner runs, so "  Two   words " becomes "Two
			// words", and ToPlain drops the tag.
			Assert.Equal("Two words open", cleaned.SourceSegment.ToPlain());
			Assert.Equal(TagType.UnmatchedStart, cleaned.SourceSegment.Elements.OfType<Tag>().Single().Type);
			Assert.Equal(TagType.UnmatchedEnd, cleaned.TargetSegment.Elements.OfType<Tag>().Single().Type);
			// With ProcessRawTUOnly, the two leading spaces and the three between the words are
			// kept.
			TranslationUnit raw = Read(tmx, En, De, mode: ImportSettings.ImportTUProcessingMode.ProcessRawTUOnly).Single();
			Assert.Equal("  Two   words open", raw.SourceSegment.ToPlain());
		}

		[Fact]
		public void MalformedDocumentsAreReportedWithTheirErrorCodes()
		{
			// The first three documents fail at the root: no version attribute, an unknown
			// version, and a root that is not tmx.
			Assert.Equal(ErrorCode.TMXMissingVersion, ReadFault("<tmx><body/></tmx>", En, De));
			Assert.Equal(ErrorCode.TMXUnknownVersion, ReadFault("<tmx version=\"9\"><body/></tmx>", En, De));
			Assert.Equal(ErrorCode.TMXUnexpectedInputData, ReadFault("<xliff version=\"1.2\"/>", En, De));
			// Here seg is closed by </tuv>, so the XML itself is malformed.
			Assert.Equal(ErrorCode.XmlError, ReadFault(Tmx("<tu><tuv xml:lang=\"en-US\"><seg>x</tuv></tu>"), En, De));
			// This tuv contains no seg element at all.
			Assert.Equal(ErrorCode.TMXNoSegmentOpen, ReadFault(Tmx("<tu><tuv xml:lang=\"en-US\"/></tu>"), En, De));
			Assert.Equal(ErrorCode.TMXCannotAddTagData, ReadFault(Tmx(Tu("en-US", "a<x/>", "de-DE", "b")), En, De));
			// With invariant cultures and a single variant, no direction can be derived.
			Assert.Equal(ErrorCode.TMXCannotDetermineLanguageDirection,
				ReadFault(Tmx("<tu><tuv xml:lang=\"en-US\"><seg>Only one</seg></tuv></tu>"), CultureInfo.InvariantCulture, CultureInfo.InvariantCulture));
		}

		private static ErrorCode ReadFault(string tmx, CultureInfo source, CultureInfo target)
		{
			// Assert.Throws fails the test if Read returns normally, so every case must throw
			// LanguagePlatformException.
			return Assert.Throws<LanguagePlatformException>(() => Read(tmx, source, target)).ErrorCode;
		}

		[Fact]
		public void ToolsListTheLanguagesAndUnitsOfACompressedFile()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tmx.gz");
			try
			{
				// The GZipStream is disposed before TMXTools opens the file, so all compressed
				// data has been written by then.
				using (GZipStream gz = new GZipStream(File.Create(path), CompressionMode.Compress))
				{
					byte[] bytes = Encoding.UTF8.GetBytes(Tmx(Tu("de-DE", "Rot", "en-US", "Red") + Tu("en-US", "Blue", "fr-FR", "Bleu")));
					gz.Write(bytes, 0, bytes.Length);
				}
				var manager = LanguageRegistryApi.Instance.CultureMetadataManager;
				Tuple<IList<CultureCode>, int> all = TMXTools.GetLanguagesAsync(path, 0, manager).Result;
				// en-US is listed ahead of de-DE even though de-DE comes first in the body; en-US
				// is also the header's srclang.
				Assert.Equal(new[] { "en-US", "de-DE", "fr-FR" }, all.Item1.Select(c => c.Name));
				Assert.Equal(2, all.Item2);
				// The file holds two units; with 1 as the second argument, the count returned is
				// 1.
				Assert.Equal(1, TMXTools.GetLanguagesAsync(path, 1, manager).Result.Item2);
			}
			finally
			{
				// The temporary file is deleted even when an assertion fails.
				File.Delete(path);
			}
		}
	}
}
