/*
 * AnyTM is tested on memories whose only direction is the reverse of the lookup. Each memory test
 * builds an en-US to de-DE file memory in a fresh folder of the shared test platform. It puts
 * "anytm." before the memory's URI, takes that URI's factory from the provider manager and
 * searches German to English. The first test checks the answer and that a reverse copy file
 * appears beside the memory. The second reopens that copy to check its translation model. A third
 * test runs the progress dialog on one operation that throws and expects any answer but OK.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Plugins.AnyTM;
using Xunit;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.TranslationMemoryManager.Tests
{
	/// <summary>
	/// AnyTM as a project's cascade opens it: its address ("anytm." before the memory's) goes to the translation
	/// provider factory the plug-in registry gives for it, which opens the memory through the factory of its own
	/// address.
	/// </summary>
	public class AnyTmTests
	{
		/// <summary>
		/// The memories are always made English to German, and every lookup goes the other way.
		/// </summary>
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

		[Fact]
		public void AGermanToEnglishLookupIsAnsweredFromAnEnglishToGermanMemoryThroughItsReverseCopy()
		{
			// Reading the container starts the shared platform once, through its Lazy. The
			// provider manager and the memory code below rely on it, so the value itself is thrown
			// away.
			_ = ManagerPlatform.Container;
			string path = Path.Combine(ManagerPlatform.NewFolder(), "printers.sdltm");
			var memory = new FileBasedTranslationMemory(path, "printer manuals", En, De, FuzzyIndexes.SourceWordBased | FuzzyIndexes.TargetWordBased,
				BuiltinRecognizers.RecognizeAll);
			var source = new Segment(En);
			source.Add("Open the cover of the printer.");
			var target = new Segment(De);
			target.Add("Öffnen Sie die Abdeckung des Druckers.");
			memory.LanguageDirections[0].AddTranslationUnit(new TranslationUnit(source, target), new ImportSettings());

			// The prefix goes before the memory's scheme, so a scheme "x" becomes "anytm.x". That
			// is how the provider manager picks the AnyTM factory rather than the memory's own.
			var uri = new Uri("anytm." + memory.Uri.AbsoluteUri);
			ITranslationProvider anyTm = TranslationProviderManager.GetTranslationProviderFactory(uri).CreateTranslationProvider(uri, null, null);
			var query = new Segment(De);
			query.Add("Öffnen Sie die Abdeckung des Druckers.");
			// The pair is De to En, the opposite of the memory's single direction, so the match
			// has to come through AnyTM's reversal.
			SearchResults results = anyTm.GetLanguageDirection(new LanguagePair(De, En)).SearchSegment(new SearchSettings(), query);

			SearchResult best = results.Results.First();
			Assert.Equal("Open the cover of the printer.", best.MemoryTranslationUnit.TargetSegment.ToPlain());
			Assert.Equal(En, best.MemoryTranslationUnit.TargetSegment.Culture);
			// A score of 100, because the query is the stored German text exactly.
			Assert.Equal(100, best.ScoringResult.Match);
			// ChangeExtension turns printers.sdltm into printers.anytmreverse.sdltm in the same
			// folder, and that copy must exist after the search.
			Assert.True(File.Exists(Path.ChangeExtension(path, ".anytmreverse.sdltm")));
		}

		[Fact]
		public void TheReverseCopyOfAMemoryThatAlignsFragmentsGetsItsOwnTranslationModel()
		{
			_ = ManagerPlatform.Container;
			string path = Path.Combine(ManagerPlatform.NewFolder(), "colours.sdltm");
			// Automatic fragment alignment makes this a memory that aligns fragments, the case the
			// test name covers.
			var memory = new FileBasedTranslationMemory(path, "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll)
			{
				FGASupport = FGASupport.Automatic
			};
			memory.Save();
			foreach (var (en, de) in new[] { ("The house is red.", "Das Haus ist rot."), ("The car is red.", "Das Auto ist rot."), ("The car is big.", "Das Auto ist groß.") })
			{
				var source = new Segment(En);
				source.Add(en);
				var target = new Segment(De);
				target.Add(de);
				memory.LanguageDirections[0].AddTranslationUnit(new TranslationUnit(source, target), new ImportSettings());
			}
			// The model is built from the three units before the AnyTM lookup, so the memory being
			// reversed already has one.
			memory.BuildModel();

			var uri = new Uri("anytm." + memory.Uri.AbsoluteUri);
			var query = new Segment(De);
			query.Add("Das Auto ist rot.");
			// The search results are ignored: the lookup only serves to make AnyTM produce the
			// reverse copy.
			TranslationProviderManager.GetTranslationProviderFactory(uri).CreateTranslationProvider(uri, null, null)
				.GetLanguageDirection(new LanguagePair(De, En)).SearchSegment(new SearchSettings(), query);

			// The copy is reopened from disk by path. Its model must count all three units, it
			// must have an aligner, and no unit may be left unaligned.
			var reverse = new FileBasedTranslationMemory(Path.ChangeExtension(path, ".anytmreverse.sdltm"));
			Assert.Equal(3, reverse.ModelDetails.SampleCount);
			Assert.NotNull(reverse.AlignerDefinition);
			Assert.Equal(0, reverse.UnalignedTranslationUnitCount);
		}

		/// <summary>
		/// A step that fails on the progress dialog's worker does not end the dialog with OK, so the memory does not
		/// take a reverse copy whose making failed as ready.
		/// </summary>
		[Fact]
		public void TheProgressDialogDoesNotAnswerOkWhenAStepFails()
		{
			using (var dialog = new ProgressDialog())
			{
				dialog.AddOperations(new IOperation[] { new FailingOperation() });
				// The only operation throws from Execute, so ShowDialog must return something
				// other than OK.
				Assert.NotEqual(System.Windows.Forms.DialogResult.OK, dialog.ShowDialog());
			}
		}

		private class FailingOperation : IOperation
		{
			public string Name => "Copy";
			/// <summary>
			/// Empty accessors: the operation never reports progress, so the failure is the only
			/// thing the dialog sees.
			/// </summary>
			public event EventHandler<ProgressEventArgs> Progress { add { } remove { } }
			public void Execute() => throw new IOException("The disk is full.");
		}
	}
}
