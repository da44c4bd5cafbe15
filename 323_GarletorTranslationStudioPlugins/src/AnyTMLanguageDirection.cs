using System.Diagnostics.CodeAnalysis;
using System.Globalization;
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
		/// Memory-specific operations forward to the wrapped direction; fetched units have their
		/// languages set to this wrapper's pair.
		/// </summary>
		public AnyTMLanguageDirection(AbstractAnyTMTranslationMemory anyTM, ITranslationMemoryLanguageDirection ld, LanguagePair languagePair) 
			: base(anyTM, ld, languagePair)
		{

		}

		#region ITranslationMemoryLanguageDirection Members

		public virtual bool DeleteTranslationUnit(PersistentObjectToken translationUnitId)
		{
			// Deletes and counts go straight to the inner memory with no language mapping, since
			// unit ids do not depend on direction.
			return LanguageDirection.DeleteTranslationUnit(translationUnitId);
		}

		public virtual int DeleteTranslationUnits(PersistentObjectToken[] translationUnitIds)
		{
			return LanguageDirection.DeleteTranslationUnits(translationUnitIds);
		}

		[SuppressMessage("ReSharper", "StringLiteralTypo")]
		public TranslationUnit GetTranslationUnit(PersistentObjectToken translationUnitId)
		{
			var tu = LanguageDirection.GetTranslationUnit(translationUnitId);
			// A missing unit returns null and skips the language change.
			if (tu == null)
				return null;
			return ChangeTranslationUnitLanguages(tu, (CultureInfo)SourceLanguage, (CultureInfo)TargetLanguage);
		}

		public int GetTranslationUnitCount()
		{
			return LanguageDirection.GetTranslationUnitCount();
		}

		/// <summary>
		/// The new properties hide the base ones with narrower types; the casts fail if the wrapped
		/// objects are not translation memories.
		/// </summary>
		public new ITranslationMemory TranslationProvider
		{
			get { return (ITranslationMemory) base.TranslationProvider; }
		}

		public new ITranslationMemoryLanguageDirection LanguageDirection
		{
			get { return (ITranslationMemoryLanguageDirection) base.LanguageDirection; }
		}

		#endregion
	}

}
