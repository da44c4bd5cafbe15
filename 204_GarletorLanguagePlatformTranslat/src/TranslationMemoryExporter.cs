using System;
using Garletor.Core.Api.Events;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.IO.TMX;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Exports the units of a translation memory's language direction (those that pass
	/// <see cref="Filter"/>, when one is set) to a TMX file, with the memory's fields in its header, in
	/// batches of <see cref="BatchSize"/> units; after each batch <see cref="BatchExported"/> may cancel
	/// the rest. A file name ending in .gz is written gzip-compressed.
	/// </summary>
	public class TranslationMemoryExporter : ITranslationMemoryExporter
	{
		public const int DefaultBatchSize = 100;

		private readonly ITranslationMemoryLanguageDirection _languageDirection;

		public TranslationMemoryExporter(ITranslationMemoryLanguageDirection languageDirection, string tmxFilePath)
		{
			_languageDirection = languageDirection ?? throw new ArgumentNullException(nameof(languageDirection));
			if (string.IsNullOrEmpty(tmxFilePath))
				throw new ArgumentNullException(nameof(tmxFilePath));
			TmxFilePath = tmxFilePath;
			BatchSize = DefaultBatchSize;
		}

		public event CancelEventHandler<BatchExportedEventArgs> BatchExported;

		public int BatchSize { get; set; }

		public FilterExpression Filter { get; set; }

		public string TmxFilePath { get; }

		public void Export()
		{
			FieldDefinitions fields = _languageDirection.TranslationProvider.FieldDefinitions;
			using (TMXWriter writer = new TMXWriter(TmxFilePath))
			{
				writer.Emit(new TMXStartOfInputEvent(_languageDirection.SourceLanguage.Name, fields));
				RegularIterator iterator = new RegularIterator(BatchSize) { Filter = Filter };
				TranslationUnit[] units;
				int exported = 0;
				int processed = 0;
				while ((units = _languageDirection.GetTranslationUnits(ref iterator)) != null && units.Length > 0)
				{
					foreach (TranslationUnit unit in units)
						writer.Emit(new TUEvent(unit));
					exported += units.Length;
					processed += iterator.ScannedTranslationUnits;
					BatchExportedEventArgs args = new BatchExportedEventArgs { TotalExported = exported, TotalProcessed = processed };
					BatchExported?.Invoke(this, args);
					if (args.Cancel)
						break;
				}
				writer.Emit(new EndOfInputEvent());
			}
		}
	}
}
