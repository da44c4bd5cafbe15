/*
 * Runs the file-based memory converter's jobs on a legacy TMX memory and on a newly created
 * memory. The first test picks the one registered converter that supports the TMX path and
 * analyzes the file against the project's language directions to get output memories. It then
 * creates each output and imports the matching units. The second test builds a translation model
 * for a memory of 1000 units and aligns them. Every job is scheduled through the global job
 * service and awaited by WaitFor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter;
using Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.JobRequests;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;
using Xunit;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// A legacy memory (a TMX file) upgraded to a file-based memory by the converter the common layer's module
	/// registers and its jobs.
	/// </summary>
	// Jobs run through the program's global services, which one test at a time may hold.
	[Collection("Global services")]
	public class TranslationMemoryUpgradeTests
	{
		/// <summary>
		/// Polls the job up to 1200 times with 50 ms pauses, about a minute, processing Windows
		/// Forms messages between checks, and fails the test if the job has not finished; it
		/// returns the job so callers can check its exception.
		/// </summary>
		private static IJob WaitFor(IJob job)
		{
			for (int i = 0; i < 1200 && !job.IsFinished; i++)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(job.IsFinished);
			return job;
		}

		[Fact]
		public void ATmxMemoryIsUpgradedToAFileBasedMemoryForEachProjectLanguageDirectionItHolds()
		{
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			var tmx = Path.Combine(folder, "legal.tmx");
			// Three units: two English-to-German and one English-to-French, so only two of them
			// belong to the en-US to de-DE direction.
			File.WriteAllText(tmx, "<?xml version=\"1.0\"?><tmx version=\"1.4\"><header srclang=\"en-US\" creationtool=\"x\" datatype=\"xml\" "
				+ "segtype=\"sentence\" adminlang=\"en\" o-tmf=\"x\"/><body>"
				+ "<tu><tuv xml:lang=\"en-US\"><seg>Sign the contract.</seg></tuv><tuv xml:lang=\"de-DE\"><seg>Unterschreiben Sie den Vertrag.</seg></tuv></tu>"
				+ "<tu><tuv xml:lang=\"en-US\"><seg>Keep a copy.</seg></tuv><tuv xml:lang=\"de-DE\"><seg>Behalten Sie eine Kopie.</seg></tuv></tu>"
				+ "<tu><tuv xml:lang=\"en-US\"><seg>Keep a copy.</seg></tuv><tuv xml:lang=\"fr-FR\"><seg>Gardez une copie.</seg></tuv></tu>"
				+ "</body></tmx>");

			var container = new SimpleInjectorContainerWrapper();
			new PlatformModule().Initialize(container);
			new TranslationStudioCommonModule().Initialize(container);
			GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());
			// Single fails unless exactly one registered converter supports the file.
			var converter = container.GetAllInstancesFor<IFileBasedTranslationMemoryConverter>().Single(c => c.IsSupported(tmx));

			var conversions = new FileBasedTmConversions { new FileBasedTmConversion { OriginalFilePath = tmx, Converter = converter } };
			var outputs = new List<IOutputTranslationMemory>();
			var enDe = new LanguagePair("en-US", "de-DE");
			// The project has en-US to de-DE and en-US to it-IT, but the TMX holds no Italian and
			// its French direction is not in the project, so analysis adds one output that expects
			// the two German units.
			WaitFor(GlobalServices.JobService.ScheduleCompoundJob("analyze",
				new IJobRequest[] { new AnalyzeFileBasedTmsJobRequest(conversions, new[] { enDe, new LanguagePair("en-US", "it-IT") }, outputs) }));
			var output = outputs.Single();
			Assert.Equal(2, output.ExpectedTUCount);

			// The output memory is created first and the units of its input direction imported
			// second, in the order listed.
			var job = WaitFor(GlobalServices.JobService.ScheduleCompoundJob("convert", new IJobRequest[]
			{
				new OutputTranslationMemoryCreationJobRequest(output),
				new InputLanguagePairImportJobRequest(output, output.InputLanguageDirection)
			}));
			Assert.Null(job.Exception);

			// The TMX holds two directions from its source language, so the memory is named after its languages too.
			var path = Path.Combine(folder, "legal_en-US_de-DE.sdltm");
			Assert.Equal(new[] { path }, conversions.GetConvertedFilePaths(tmx));
			Assert.Equal(2, output.InputLanguageDirection.ImportStatistics.TotalImported);
			var memory = new FileBasedTranslationMemory(path);
			Assert.Equal(enDe, memory.SupportedLanguageDirections[0]);
			var query = new Segment(enDe.SourceCulture);
			query.Add("Keep a copy.");
			// Only the German target is found; the French unit with the same source was not
			// imported.
			Assert.Equal("Behalten Sie eine Kopie.", memory.GetLanguageDirection(enDe).SearchSegment(new SearchSettings(), query)
				.Results.Single().MemoryTranslationUnit.TargetSegment.ToPlain());
		}

		[Fact]
		public void TheTranslationModelOfANewMemoryIsBuiltAndItsUnitsAlignedByTheConverterJobs()
		{
			var container = new SimpleInjectorContainerWrapper();
			new PlatformModule().Initialize(container);
			GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());
			var output = new OutputTranslationMemory
			{
				TranslationMemoryCreator = new FileBasedTranslationMemoryCreator { TranslationMemoryDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) }
			};
			output.Setup.Name = "colours";
			output.Setup.LanguageDirection = new LanguagePair("en-US", "de-DE");
			output.Setup.FGASupport = FGASupport.Automatic;
			output.CreateTranslationMemory();
			var memory = (IFileBasedTranslationMemory)output.TranslationMemory;
			// Parallel word lists: index k in one is the translation of index k in the other.
			string[] en = { "red", "blue", "green", "black", "white", "small", "big", "old", "new", "long" };
			string[] de = { "rot", "blau", "grün", "schwarz", "weiß", "klein", "groß", "alt", "neu", "lang" };
			var units = new List<TranslationUnit>();
			for (int i = 0; i < 1000; i++)
			{
				var source = new Segment(output.Setup.LanguageDirection.SourceCulture);
				// The three digits of i pick the words, so all 1000 sentences differ; i = 123
				// gives The black green blue thing. and Das schwarz grün blau Ding.
				source.Add($"The {en[i % 10]} {en[i / 10 % 10]} {en[i / 100]} thing.");
				var target = new Segment(output.Setup.LanguageDirection.TargetCulture);
				target.Add($"Das {de[i % 10]} {de[i / 10 % 10]} {de[i / 100]} Ding.");
				units.Add(new TranslationUnit(source, target));
			}
			memory.LanguageDirection.AddTranslationUnits(units.ToArray(), new ImportSettings());

			var job = WaitFor(GlobalServices.JobService.ScheduleCompoundJob("model", new IJobRequest[]
			{
				new BuildTranslationModelJobRequest(output),
				new AlignTranslationUnitsJobRequest(output)
			}));
			Assert.Null(job.Exception);
			// The model's sample count equals the number of units added.
			Assert.Equal(1000, memory.ModelDetails.SampleCount);
			Assert.NotNull(memory.AlignerDefinition);
			Assert.Equal(0, memory.UnalignedTranslationUnitCount);
			Assert.False(TranslationMemoryUpgradeUtil.TranslationMemoryRequiresModelRebuild(memory));
		}
	}
}
