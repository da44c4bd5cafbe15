using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory in one language direction: besides the provider's searches and updates, its
	/// units are read, counted, deleted, edited and reindexed here.
	/// </summary>
	public interface ITranslationMemoryLanguageDirection : ITranslationProviderLanguageDirection
	{
		new ITranslationMemory TranslationProvider { get; }

		int GetTranslationUnitCount();

		TranslationUnit GetTranslationUnit(PersistentObjectToken translationUnitId);

		/// <summary>The next units after the iterator's position; the iterator is moved on past them.</summary>
		TranslationUnit[] GetTranslationUnits(ref RegularIterator iterator);

		TranslationUnit[] GetDuplicateTranslationUnits(ref DuplicateIterator iterator);

		bool DeleteTranslationUnit(PersistentObjectToken translationUnitId);

		int DeleteTranslationUnits(PersistentObjectToken[] translationUnitIds);

		int DeleteTranslationUnitsWithIterator(ref RegularIterator iterator);

		int DeleteAllTranslationUnits();

		int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] translationUnitIds);

		int EditTranslationUnitsWithIterator(EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator);

		TranslationUnit[] PreviewEditTranslationUnitsWithIterator(EditScript editScript, ref RegularIterator iterator);

		bool ApplyFieldsToTranslationUnit(FieldValues values, bool overwrite, PersistentObjectToken translationUnitId);

		int ApplyFieldsToTranslationUnits(FieldValues values, bool overwrite, PersistentObjectToken[] translationUnitIds);

		bool ReindexTranslationUnits(ref RegularIterator iterator);
	}
}
