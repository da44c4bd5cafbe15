/*
 * Builds a reversed copy of a file-based translation memory, with source and target swapped, in a
 * new file at the path derived by ReversedTMPath. Reverse runs three steps in order: it creates
 * and saves the new memory with duplicated field definitions, stores it in the args, then streams
 * units in batches of 100. Each batch is reversed through ReversedTranslationUnits and added, and
 * progress is reported after it. A handler that sets Cancel cancels the internal token, and
 * reading stops at the next batch boundary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM;

internal class CreateReverseTMOperation : IOperation, IDisposable
{
	/// <summary>
	/// This token is cancelled only by HandleCancel, in response to a progress handler.
	/// </summary>
	private readonly CancellationTokenSource _cancellationToken;

	/// <summary>
	/// Adds use AddNew and process cleaned units only.
	/// </summary>
	private readonly ImportSettings _importSettings;

	private readonly FileBasedTranslationMemory _translationMemory;

	private readonly ReverseTMOperationArgs _args;

	private FileBasedTranslationMemory _reversedTranslationMemory;

	public string Name => StringResources.PrepareTMForReverseDirection;

	private bool IsCancellationRequested => _cancellationToken.Token.IsCancellationRequested;

	/// <summary>
	/// Queried from the source memory on every progress report and used as the total.
	/// </summary>
	private int TranslationUnitsCount => _translationMemory.LanguageDirections[0].GetTranslationUnitCount();

	public event EventHandler<ProgressEventArgs> Progress;

	public CreateReverseTMOperation(FileBasedTranslationMemory fileBasedTranslationMemory, ReverseTMOperationArgs args)
	{
		_translationMemory = fileBasedTranslationMemory;
		_args = args;
		_importSettings = new ImportSettings
		{
			ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.AddNew,
			TUProcessingMode = ImportSettings.ImportTUProcessingMode.ProcessCleanedTUOnly
		};
		_cancellationToken = new CancellationTokenSource();
	}

	public void Execute()
	{
		Reverse(Progress);
	}

	public void Reverse(EventHandler<ProgressEventArgs> progressHandler)
	{
		InitializeReverseTranslationMemory(new ReversedTMPath(_translationMemory.FilePath).ToString());
		// The args get the new memory before copying, so it is set even if copying is cancelled or
		// throws part way.
		SetReversedTranslationMemory();
		CopyAndReverseTranslationUnits(progressHandler);
	}

	private void SetReversedTranslationMemory()
	{
		_args.ReversedTranslationMemory = _reversedTranslationMemory;
	}

	private ImportResult[] AddReversedTranslationUnits(TranslationUnit[] tus)
	{
		var reversedTranslationUnits = new ReversedTranslationUnits(tus).ToArray(); 
		return _reversedTranslationMemory.LanguageDirections[0].AddTranslationUnitsMasked(reversedTranslationUnits, _importSettings, null);
	}

	private void CloneFieldDefinitions()
	{
		FieldDefinitions fieldDefinitions = _translationMemory.FieldDefinitions;
		var clonedFields = from field in fieldDefinitions
			select field.Duplicate(); 
		foreach (Field field in clonedFields)
			_reversedTranslationMemory.FieldDefinitions.Add(field);
	}

	private void CopyAndReverseTranslationUnits(EventHandler<ProgressEventArgs> progressHandler)
	{
		int totalImported = 0;
		foreach (TranslationUnit[] tus in ReadTranslationUnits())
		{
			var addedTranslationUnits = AddReversedTranslationUnits(tus);
			// Counts the returned ImportResult entries, whatever their action, not only the units
			// that were actually added.
			totalImported += addedTranslationUnits.Length;
			ReportProgress(progressHandler, totalImported);
		}
	}

	private void HandleCancel(bool wasCanceled)
	{
		if (wasCanceled)
		{
			_cancellationToken.Cancel();
		}
	}

	private bool HasTranslationUnits(TranslationUnit[] units)
	{
		return units?.Length > 0;
	}

	private void InitializeReverseTranslationMemory(string reverseFilePath)
	{
		// Languages are swapped here; indexes, recognizers, tokenizer and word-count flags and the
		// fragment alignment are copied unchanged.
		_reversedTranslationMemory = new FileBasedTranslationMemory(reverseFilePath, string.Format(StringResources.ReverseOf, _translationMemory.Description),
			_translationMemory.LanguageDirection.TargetLanguage, _translationMemory.LanguageDirection.SourceLanguage,
			_translationMemory.FuzzyIndexes, _translationMemory.Recognizers)
		{
			TokenizerFlags = _translationMemory.TokenizerFlags,
			WordCountFlags = _translationMemory.WordCountFlags,
			FGASupport = _translationMemory.FGASupport
		};
		CloneFieldDefinitions();

		// Saved before any unit is added.
		_reversedTranslationMemory.Save();
	}

	private TranslationUnit[] ReadNext(ref RegularIterator iterator)
	{
		return _translationMemory.LanguageDirections[0].GetTranslationUnits(ref iterator);
	}

	private System.Collections.Generic.IEnumerable<TranslationUnit[]> ReadTranslationUnits(int stepSize = 100)
	{
		RegularIterator iterator = new RegularIterator(stepSize);
		TranslationUnit[] translationUnits = ReadNext(ref iterator);
		while (true)
		{
			// Checked before every yield, the first included, so a cancel after batch n means
			// batch n+1 is read but never yielded. A null or empty batch ends the stream.
			if (IsCancellationRequested || !HasTranslationUnits(translationUnits))
			{
				yield break;
			}

			yield return translationUnits;
			translationUnits = ReadNext(ref iterator);
		}
	}

	private void ReportProgress(EventHandler<ProgressEventArgs> progressHandler, int totalImported)
	{
		// Without a handler there is no count query and no way to cancel.
		if (progressHandler != null)
		{
			var progressArgs = new ProgressEventArgs(totalImported, TranslationUnitsCount);
			// The new memory is passed as the sender.
			progressHandler(_reversedTranslationMemory, progressArgs); 
			HandleCancel(progressArgs.Cancel);
		}
	}

	public void Dispose()
	{
		_cancellationToken?.Dispose();
		GC.SuppressFinalize(this);
	}
}
