using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The one language direction of a local translation memory: every call goes to the memory as the
	/// translation memory service holds it, when the memory grants the permission the call needs.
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
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.SearchSegment(settings, segment);
		}

		public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.SearchSegments(settings, segments);
		}

		public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.SearchSegmentsMasked(settings, segments, mask);
		}

		public SearchResults SearchText(SearchSettings settings, string segment)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.SearchText(settings, segment);
		}

		public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.SearchTranslationUnit(settings, translationUnit);
		}

		public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.SearchTranslationUnits(settings, translationUnits);
		}

		public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.SearchTranslationUnitsMasked(settings, translationUnits, mask);
		}

		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.AddTranslationUnit(translationUnit, settings);
		}

		public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.AddTranslationUnits(translationUnits, settings);
		}

		public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.AddOrUpdateTranslationUnits(translationUnits, previousTranslationHashes, settings);
		}

		public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.AddTranslationUnitsMasked(translationUnits, settings, mask);
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, mask);
		}

		public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.UpdateTranslationUnit(translationUnit);
		}

		public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.UpdateTranslationUnits(translationUnits);
		}

		public int GetTranslationUnitCount()
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.GetTuCount();
		}

		public TranslationUnit GetTranslationUnit(PersistentObjectToken translationUnitId)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.GetTranslationUnit(translationUnitId);
		}

		public TranslationUnit[] GetTranslationUnits(ref RegularIterator iterator)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.GetTranslationUnits(ref iterator);
		}

		public TranslationUnit[] GetDuplicateTranslationUnits(ref DuplicateIterator iterator)
		{
			_translationMemory.DemandPermission("tm.readtu");
			return Memory.GetDuplicateTranslationUnits(ref iterator);
		}

		public bool DeleteTranslationUnit(PersistentObjectToken translationUnitId)
		{
			_translationMemory.DemandPermission("tm.deletetu");
			return Memory.DeleteTranslationUnit(translationUnitId);
		}

		public int DeleteTranslationUnits(PersistentObjectToken[] translationUnitIds)
		{
			_translationMemory.DemandPermission("tm.deletetu");
			return Memory.DeleteTranslationUnits(translationUnitIds);
		}

		public int DeleteTranslationUnitsWithIterator(ref RegularIterator iterator)
		{
			_translationMemory.DemandPermission("tm.batchdeletetu");
			return Memory.DeleteTranslationUnitsWithIterator(ref iterator);
		}

		public int DeleteAllTranslationUnits()
		{
			_translationMemory.DemandPermission("tm.batchdeletetu");
			return Memory.DeleteAllTranslationUnits();
		}

		public int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] translationUnitIds)
		{
			_translationMemory.DemandPermission("tm.batchedittu");
			return Memory.EditTranslationUnits(editScript, updateMode, translationUnitIds);
		}

		public int EditTranslationUnitsWithIterator(EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			_translationMemory.DemandPermission("tm.batchedittu");
			return Memory.EditTranslationUnitsWithIterator(editScript, updateMode, ref iterator);
		}

		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(EditScript editScript, ref RegularIterator iterator)
		{
			_translationMemory.DemandPermission("tm.batchedittu");
			return Memory.Service.PreviewEditTranslationUnitsWithIterator(Memory.Container, Memory.Setup.ResourceId, editScript, ref iterator);
		}

		public bool ApplyFieldsToTranslationUnit(FieldValues values, bool overwrite, PersistentObjectToken translationUnitId)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.ApplyFieldsToTranslationUnit(values, overwrite, translationUnitId);
		}

		public int ApplyFieldsToTranslationUnits(FieldValues values, bool overwrite, PersistentObjectToken[] translationUnitIds)
		{
			_translationMemory.DemandPermission("tm.writetu");
			return Memory.ApplyFieldsToTranslationUnits(values, overwrite, translationUnitIds);
		}

		public bool ReindexTranslationUnits(ref RegularIterator iterator)
		{
			_translationMemory.DemandPermission("tm.reindextu");
			return Memory.ReindexTranslationUnits(ref iterator);
		}
	}
}
