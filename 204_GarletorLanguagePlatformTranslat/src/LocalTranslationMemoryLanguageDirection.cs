using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The one language direction of a local translation memory: every call goes to the memory as the
	/// translation memory service holds it.
	/// </summary>
	internal class LocalTranslationMemoryLanguageDirection : ITranslationMemoryLanguageDirection
	{
		private readonly AbstractLocalTranslationMemory _translationMemory;

		public LocalTranslationMemoryLanguageDirection(AbstractLocalTranslationMemory translationMemory)
		{
			_translationMemory = translationMemory;
		}

		private TranslationMemory.TranslationMemory Memory => _translationMemory.InternalTranslationMemory;

		public ITranslationMemory TranslationProvider => _translationMemory;

		ITranslationProvider ITranslationProviderLanguageDirection.TranslationProvider => _translationMemory;

		public CultureCode SourceLanguage => _translationMemory.LanguageDirection.SourceCulture;

		public CultureCode TargetLanguage => _translationMemory.LanguageDirection.TargetCulture;

		public bool CanReverseLanguageDirection => Memory.CanReverseLanguageDirection;

		public SearchResults SearchSegment(SearchSettings settings, Segment segment)
		{
			return Memory.SearchSegment(settings, segment);
		}

		public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
		{
			return Memory.SearchSegments(settings, segments);
		}

		public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
		{
			return Memory.SearchSegmentsMasked(settings, segments, mask);
		}

		public SearchResults SearchText(SearchSettings settings, string segment)
		{
			return Memory.SearchText(settings, segment);
		}

		public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
		{
			return Memory.SearchTranslationUnit(settings, translationUnit);
		}

		public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
		{
			return Memory.SearchTranslationUnits(settings, translationUnits);
		}

		public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
		{
			return Memory.SearchTranslationUnitsMasked(settings, translationUnits, mask);
		}

		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
		{
			return Memory.AddTranslationUnit(translationUnit, settings);
		}

		public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
		{
			return Memory.AddTranslationUnits(translationUnits, settings);
		}

		public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
		{
			return Memory.AddOrUpdateTranslationUnits(translationUnits, previousTranslationHashes, settings);
		}

		public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
		{
			return Memory.AddTranslationUnitsMasked(translationUnits, settings, mask);
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			return Memory.AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, mask);
		}

		public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
		{
			return Memory.UpdateTranslationUnit(translationUnit);
		}

		public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
		{
			return Memory.UpdateTranslationUnits(translationUnits);
		}

		public int GetTranslationUnitCount()
		{
			return Memory.GetTuCount();
		}

		public TranslationUnit GetTranslationUnit(PersistentObjectToken translationUnitId)
		{
			return Memory.GetTranslationUnit(translationUnitId);
		}

		public TranslationUnit[] GetTranslationUnits(ref RegularIterator iterator)
		{
			return Memory.GetTranslationUnits(ref iterator);
		}

		public TranslationUnit[] GetDuplicateTranslationUnits(ref DuplicateIterator iterator)
		{
			return Memory.GetDuplicateTranslationUnits(ref iterator);
		}

		public bool DeleteTranslationUnit(PersistentObjectToken translationUnitId)
		{
			return Memory.DeleteTranslationUnit(translationUnitId);
		}

		public int DeleteTranslationUnits(PersistentObjectToken[] translationUnitIds)
		{
			return Memory.DeleteTranslationUnits(translationUnitIds);
		}

		public int DeleteTranslationUnitsWithIterator(ref RegularIterator iterator)
		{
			return Memory.DeleteTranslationUnitsWithIterator(ref iterator);
		}

		public int DeleteAllTranslationUnits()
		{
			return Memory.DeleteAllTranslationUnits();
		}

		public int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] translationUnitIds)
		{
			return Memory.EditTranslationUnits(editScript, updateMode, translationUnitIds);
		}

		public int EditTranslationUnitsWithIterator(EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			return Memory.EditTranslationUnitsWithIterator(editScript, updateMode, ref iterator);
		}

		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(EditScript editScript, ref RegularIterator iterator)
		{
			return Memory.Service.PreviewEditTranslationUnitsWithIterator(Memory.Container, Memory.Setup.ResourceId, editScript, ref iterator);
		}

		public bool ApplyFieldsToTranslationUnit(FieldValues values, bool overwrite, PersistentObjectToken translationUnitId)
		{
			return Memory.ApplyFieldsToTranslationUnit(values, overwrite, translationUnitId);
		}

		public int ApplyFieldsToTranslationUnits(FieldValues values, bool overwrite, PersistentObjectToken[] translationUnitIds)
		{
			return Memory.ApplyFieldsToTranslationUnits(values, overwrite, translationUnitIds);
		}

		public bool ReindexTranslationUnits(ref RegularIterator iterator)
		{
			return Memory.ReindexTranslationUnits(ref iterator);
		}
	}
}
