using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Tests;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.TranslationStudio.AlignmentEditor;
using Garletor.TranslationStudio.AlignmentEditor.Commands;
using Garletor.TranslationStudio.AlignmentEditor.Jobs;
using Xunit;

namespace Garletor.Alignment.Tests
{
	/// <summary>
	/// The alignment editor's jobs over the alignment core, with the file types the build's plug-ins declare in bin/Plugins.
	/// </summary>
	public class AlignmentTests : IDisposable
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "alignment-" + Guid.NewGuid().ToString("N"));

		public AlignmentTests()
		{
			Directory.CreateDirectory(_folder);
			PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
		}

		public void Dispose() => Directory.Delete(_folder, true);

		private string Write(string name, string text)
		{
			string path = Path.Combine(_folder, name);
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>
		/// Two documents are aligned as the align documents action schedules it (a session for the memory's language
		/// direction, the align job), and the pairs are imported into the memory as the import action does: the German
		/// sentences pair with their English ones, the long German sentence with the two short English ones it joins.
		/// </summary>
		/// <summary>
		/// A session of two documents aligned as the align documents action schedules it: a session for the memory's
		/// language direction, the align job.
		/// </summary>
		private AlignmentSession Aligned(AlignmentEditorService service, out ITranslationMemoryLanguageDirection direction)
		{
			string left = Write("en.txt", "Open the cover of the printer. Take out the old cartridge.\r\n\r\n"
				+ "Press the green button. Wait.\r\n\r\nClose the cover of the printer when the light is on.\r\n");
			string right = Write("de.txt", "Öffnen Sie die Abdeckung des Druckers. Nehmen Sie die alte Patrone heraus.\r\n\r\n"
				+ "Drücken Sie die grüne Taste und warten Sie.\r\n\r\nSchließen Sie die Abdeckung des Druckers, wenn die Lampe leuchtet.\r\n");
			IFileBasedTranslationMemory memory = new TranslationProviderManager().CreateFileBasedTranslationMemory(Path.Combine(_folder, "printer.sdltm"),
				"printer manuals", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			direction = memory.GetLanguageDirection(new LanguagePair(En, De));
			AlignmentSession session = new AlignmentSession(left, right, memory, direction);
			new AlignDocumentsJobRequest(left, right, session, service).ExecuteJob(null);
			return session;
		}

		private static string[] Units(ITranslationMemoryLanguageDirection direction)
		{
			RegularIterator iterator = new RegularIterator(10);
			return direction.GetTranslationUnits(ref iterator).Select(u => u.SourceSegment.ToPlain() + "|" + u.TargetSegment.ToPlain()).ToArray();
		}

		[Fact]
		public void TwoDocumentsAlignedIntoTranslationUnitsOfAFileBasedMemory()
		{
			AlignmentEditorService service = new AlignmentEditorService(null, null, null);
			AlignmentSession session = Aligned(service, out ITranslationMemoryLanguageDirection direction);

			ImportAlignmentsInTranslationMemoryJobRequest import = new ImportAlignmentsInTranslationMemoryJobRequest(session, direction, new ImportSettings(), service);
			import.ExecuteJob(null);

			Assert.Equal(4, import.ImportedUnits);
			Assert.Equal(new[]
				{
					"Open the cover of the printer.|Öffnen Sie die Abdeckung des Druckers.",
					"Take out the old cartridge.|Nehmen Sie die alte Patrone heraus.",
					"Press the green button. Wait.|Drücken Sie die grüne Taste und warten Sie.",
					"Close the cover of the printer when the light is on.|Schließen Sie die Abdeckung des Druckers, wenn die Lampe leuchtet."
				},
				Units(direction));
			Assert.True(File.Exists(session.GarletorAlignFilePath));
			session.Dispose();
		}

		/// <summary>
		/// In the editor the user takes the two-to-one alignment apart and joins the first English sentence alone with
		/// the German one; the import takes the pair as the editor now has it and leaves out the sentence standing alone.
		/// Undo brings the two-to-one alignment back.
		/// </summary>
		[Fact]
		public void AnAlignmentChangedInTheEditorIsImportedAsChangedAndUndoTakesTheChangeBack()
		{
			AlignmentEditorService service = new AlignmentEditorService(null, null, null);
			AlignmentSession session = Aligned(service, out ITranslationMemoryLanguageDirection direction);
			AlignmentEditorViewPartControl control = new AlignmentEditorViewPartControl(session, new EventAggregator(), null, null);
			AlignmentEditorViewPart viewPart = new AlignmentEditorViewPart(session, service, control, null, null);
			service.ActiveAlignmentSession = session;
			AlignmentData twoToOne = session.AlignmentList.Single(a => a.LeftIds.Count == 2);

			control.SelectAlignment(twoToOne);
			service.RemoveAlignment();
			service.ConnectOneToOne(new[] { twoToOne.LeftIds[0] }, twoToOne.RightIds);
			new ImportAlignmentsInTranslationMemoryJobRequest(session, direction, new ImportSettings(), service).ExecuteJob(null);

			Assert.Contains("Press the green button.|Drücken Sie die grüne Taste und warten Sie.", Units(direction));
			Assert.DoesNotContain(Units(direction), unit => unit.StartsWith("Wait."));
			session.Document.UndoBuffer.UndoMultiple(2);
			Assert.Equal(twoToOne.LeftIds.Concat(twoToOne.RightIds),
				session.AlignmentList.Single(a => a.LeftIds.Count == 2).LeftIds.Concat(session.AlignmentList.Single(a => a.LeftIds.Count == 2).RightIds));
			viewPart.Dispose();
		}

		/// <summary>
		/// Confirm all, then undo: the alignment the user had confirmed before stays confirmed, the others are rejected again.
		/// </summary>
		[Fact]
		public void UndoOfConfirmAllKeepsTheAlignmentConfirmedBefore()
		{
			AlignmentEditorService service = new AlignmentEditorService(null, null, null);
			AlignmentSession session = Aligned(service, out ITranslationMemoryLanguageDirection direction);
			AlignmentModel model = new AlignmentModel(session.AlignmentList);
			AlignmentData[] pairs = model.Alignments.Where(a => a.LeftIds.Count > 0 && a.RightIds.Count > 0).ToArray();
			model.SetConfirmationOnAlignments(pairs, false);
			model.SetConfirmationOnAlignments(pairs.Take(1), true);

			ConfirmAllAlignmentsCommand confirmAll = new ConfirmAllAlignmentsCommand(model, true);
			confirmAll.Do();
			Assert.All(pairs, a => Assert.True(a.Confirmed));
			confirmAll.Undo();

			Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, pairs.Length - 1)), pairs.Select(a => a.Confirmed));
			session.Dispose();
		}
	}
}
