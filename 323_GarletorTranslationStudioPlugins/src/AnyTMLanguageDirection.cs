/*
 * Extends the generic language-direction wrapper with translation-memory operations, each
 * forwarded to the wrapped memory language direction. Deleting, editing, applying fields, counting
 * and reindexing pass their arguments and results straight through. Every method that returns
 * translation units sends them through ChangeTranslationUnitLanguages, using this direction's
 * source and target languages. The two properties at the end hide the base ones with casts to the
 * memory interfaces.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Plugins.AnyTM.Interfaces;


namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	public class AnyTMLanguageDirection : AnyTranslationProviderLanguageDirection,

	ITranslationMemoryLanguageDirection
	{
		/// <summary>
		/// The constructor demands memory-typed arguments, and the casts in the last two properties
		/// rely on the base class returning these same objects.
		/// </summary>
		public AnyTMLanguageDirection(AbstractAnyTMTranslationMemory anyTM, ITranslationMemoryLanguageDirection ld, LanguagePair languagePair) 
			: base(anyTM, ld, languagePair)
		{

		}

		#region ITranslationMemoryLanguageDirection Members

		/// <summary>
		/// The mutating members are virtual so a subclass can intercept them; the reading members
		/// below are not virtual.
		/// </summary>
		public virtual bool DeleteTranslationUnit(PersistentObjectToken translationUnitId)
		{
			return LanguageDirection.DeleteTranslationUnit(translationUnitId);
		}

		public virtual int DeleteTranslationUnits(PersistentObjectToken[] translationUnitIds)
		{
			return LanguageDirection.DeleteTranslationUnits(translationUnitIds);
		}

		[SuppressMessage("ReSharper", "StringLiteralTypo")]
		public TranslationUnit GetTranslationUnit(PersistentObjectToken translationUnitId)
		{
			// A missing unit comes back as null and skips the language change. The (CultureInfo)
			// casts throw if SourceLanguage or TargetLanguage holds another type.
			var tu = LanguageDirection.GetTranslationUnit(translationUnitId);
			if (tu == null)
				return null;
			return ChangeTranslationUnitLanguages(tu, (CultureInfo)SourceLanguage, (CultureInfo)TargetLanguage);
		}

		public int GetTranslationUnitCount()
		{
			return LanguageDirection.GetTranslationUnitCount();
		}

		public TranslationUnit[] GetTranslationUnits(ref RegularIterator iterator)
		{
			// The iterator is passed by ref, so the inner call advances the caller's iterator;
			// only the returned array is then changed to this direction's languages.
			return ChangeTranslationUnitLanguages(LanguageDirection.GetTranslationUnits(ref iterator), (CultureInfo)SourceLanguage, (CultureInfo)TargetLanguage);
		}

		public TranslationUnit[] GetDuplicateTranslationUnits(ref DuplicateIterator iterator)
		{
			// The duplicate iterator is likewise advanced by the inner call before the results are
			// converted.
			return ChangeTranslationUnitLanguages(LanguageDirection.GetDuplicateTranslationUnits(ref iterator), (CultureInfo)SourceLanguage, (CultureInfo)TargetLanguage);
		}

		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(EditScript editScript, ref RegularIterator iterator)
		{
			// The preview units are converted in the same way as the read results, so previews and
			// reads show the same language pair.
			return ChangeTranslationUnitLanguages(LanguageDirection.PreviewEditTranslationUnitsWithIterator(editScript, ref iterator), (CultureInfo)SourceLanguage, (CultureInfo)TargetLanguage);
		}

		public virtual int DeleteTranslationUnitsWithIterator(ref RegularIterator iterator)
		{
			// The returned count comes unchanged from the inner direction, and the iterator it
			// leaves behind is visible to the caller.
			return LanguageDirection.DeleteTranslationUnitsWithIterator(ref iterator);
		}

		public virtual int DeleteAllTranslationUnits()
		{
			return LanguageDirection.DeleteAllTranslationUnits();
		}

		public virtual int EditTranslationUnits(EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] translationUnitIds)
		{
			// The update mode and ids are passed as given; any validation happens in the inner
			// direction.
			return LanguageDirection.EditTranslationUnits(editScript, updateMode, translationUnitIds);
		}

		public virtual int EditTranslationUnitsWithIterator(EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			return LanguageDirection.EditTranslationUnitsWithIterator(editScript, updateMode, ref iterator);
		}

		public virtual bool ApplyFieldsToTranslationUnit(FieldValues values, bool overwrite, PersistentObjectToken translationUnitId)
		{
			return LanguageDirection.ApplyFieldsToTranslationUnit(values, overwrite, translationUnitId);
		}

		public virtual int ApplyFieldsToTranslationUnits(FieldValues values, bool overwrite, PersistentObjectToken[] translationUnitIds)
		{
			return LanguageDirection.ApplyFieldsToTranslationUnits(values, overwrite, translationUnitIds);
		}

		public virtual bool ReindexTranslationUnits(ref RegularIterator iterator)
		{
			return LanguageDirection.ReindexTranslationUnits(ref iterator);
		}

		/// <summary>
		/// Declared with new, so code that holds this object as the base type still gets the base
		/// property, not this cast one.
		/// </summary>
		public new ITranslationMemory TranslationProvider
		{
			get { return (ITranslationMemory) base.TranslationProvider; }
		}

		public new ITranslationMemoryLanguageDirection LanguageDirection
		{
			// Base methods in the wrapper go on using the base-typed value; only callers typed as
			// this class see the memory interface.
			get { return (ITranslationMemoryLanguageDirection) base.LanguageDirection; }
		}

		#endregion
	}

}
