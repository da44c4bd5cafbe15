using System;
using System.Collections.ObjectModel;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	/// <summary>
	/// Base of the AnyTM wrappers of a translation memory: what the memory holds (its settings, fields, language
	/// resources, directions) and what is done to it as a whole (save, delete, permissions) is the wrapped
	/// memory's; derived classes decide which language directions they offer.
	/// </summary>
	public abstract class AbstractAnyTMTranslationMemory : AbstractAnyTMTranslationProvider, IAnyTMTranslationMemory, ITranslationMemory, ISupportPlaceables
	{
		protected AbstractAnyTMTranslationMemory(ITranslationMemory tm)
			: base(tm)
		{
		}

		public ITranslationMemory InnerTm => (ITranslationMemory)InnerProvider;

		/// <summary>
		/// Read as the AnyTM's name (the wrapped memory's, composed); set, it renames the wrapped memory.
		/// </summary>
		string ITranslationMemory.Name
		{
			get { return Name; }
			set { InnerTm.Name = value; }
		}

		public string Description
		{
			get { return InnerTm.Description; }
			set { InnerTm.Description = value; }
		}

		public string Copyright
		{
			get { return InnerTm.Copyright; }
			set { InnerTm.Copyright = value; }
		}

		public DateTime CreationDate => InnerTm.CreationDate;

		public string CreationUserName => InnerTm.CreationUserName;

		public bool HasPermission(string permission)
		{
			return InnerTm.HasPermission(permission);
		}

		public FieldDefinitions FieldDefinitions => InnerTm.FieldDefinitions;

		public FuzzyIndexes FuzzyIndexes => InnerTm.FuzzyIndexes;

		public BuiltinRecognizers Recognizers
		{
			get { return InnerTm.Recognizers; }
			set { InnerTm.Recognizers = value; }
		}

		public TokenizerFlags TokenizerFlags
		{
			get { return InnerTm.TokenizerFlags; }
			set { InnerTm.TokenizerFlags = value; }
		}

		public WordCountFlags WordCountFlags
		{
			get { return InnerTm.WordCountFlags; }
			set { InnerTm.WordCountFlags = value; }
		}

		public TextContextMatchType TextContextMatchType => InnerTm.TextContextMatchType;

		public LanguageResourceBundleCollection LanguageResourceBundles => InnerTm.LanguageResourceBundles;

		public ReadOnlyCollection<ITranslationMemoryLanguageDirection> LanguageDirections => InnerTm.LanguageDirections;

		public ReadOnlyCollection<LanguagePair> SupportedLanguageDirections => InnerTm.SupportedLanguageDirections;

		/// <summary>
		/// Derived classes that offer memory directions give their own; this one hands on what
		/// <see cref="AbstractAnyTMTranslationProvider.GetLanguageDirection"/> gives.
		/// </summary>
		ITranslationMemoryLanguageDirection ITranslationMemory.GetLanguageDirection(LanguagePair languageDirection)
		{
			return (ITranslationMemoryLanguageDirection)GetLanguageDirection(languageDirection);
		}

		public bool ShouldRecomputeFuzzyIndexStatistics()
		{
			return InnerTm.ShouldRecomputeFuzzyIndexStatistics();
		}

		public void RecomputeFuzzyIndexStatistics()
		{
			InnerTm.RecomputeFuzzyIndexStatistics();
		}

		public void Save()
		{
			InnerTm.Save();
		}

		public void Delete()
		{
			InnerTm.Delete();
		}
	}
}
