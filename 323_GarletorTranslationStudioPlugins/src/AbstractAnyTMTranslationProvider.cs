/*
 * Wraps another translation provider and forwards its state, status and capability queries to it,
 * while subclasses decide language-direction handling, read-only status and update support. The
 * wrapped provider is set once in the constructor and exposed as InnerProvider. Every forwarding
 * member reads it again on each call, so the answers follow the inner provider's current values.
 * Name and Uri are the only members that change what the inner provider reports instead of passing
 * it through.
 */
using System;
using System.Security.Cryptography;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

using Garletor.TranslationStudio.Plugins.AnyTM.Interfaces;

using Garletor.LanguagePlatform;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	/// <summary>
	/// Implements both the AnyTM interface and the platform provider interface, so one instance can
	/// be registered wherever either is expected.
	/// </summary>
	public abstract class AbstractAnyTMTranslationProvider : IAnyTMTranslationProvider, ITranslationProvider
	{		
		public abstract ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection);
		public abstract bool SupportsLanguageDirection(LanguagePair languageDirection);
		public abstract bool IsReadOnly { get; }
		public abstract bool SupportsUpdate { get; }

		protected AbstractAnyTMTranslationProvider(ITranslationProvider tp)
		{
			// No null check is made here, so a null provider only fails later, as a
			// NullReferenceException on the first forwarded member.
			InnerProvider = tp;
		}

		public ITranslationProvider InnerProvider
		{
			get;
		}

		/// <summary>
		/// Subclasses may override this; the base passes the state string to the inner provider
		/// unchanged, matching SerializeState below.
		/// </summary>
		public virtual void LoadState(string translationProviderState)
		{
			InnerProvider.LoadState(translationProviderState);
		}

		public string Name
		{
			// The inner name is placed into a resource format string, so the displayed text
			// depends on that resource.
			get { return String.Format(StringResources.AnyTMComposed, InnerProvider.Name); }
		}

		public void RefreshStatusInfo()
		{
			InnerProvider.RefreshStatusInfo();
		}

		public virtual string SerializeState()
		{
			return InnerProvider.SerializeState();
		}

		public ProviderStatusInfo StatusInfo
		{
			get { return InnerProvider.StatusInfo; }
		}

		public bool SupportsConcordanceSearch
		{
			get { return InnerProvider.SupportsConcordanceSearch; }
		}

		public bool SupportsSearchForTranslationUnits
		{
			get { return InnerProvider.SupportsSearchForTranslationUnits; }
		}

		public bool SupportsSourceConcordanceSearch
		{
			get { return InnerProvider.SupportsSourceConcordanceSearch; }
		}

		public bool SupportsTargetConcordanceSearch
		{
			get { return InnerProvider.SupportsTargetConcordanceSearch; }
		}

		public TranslationMethod TranslationMethod
		{
			get { return InnerProvider.TranslationMethod; }
		}

		public bool SupportsTaggedInput => InnerProvider.SupportsTaggedInput;

		public bool SupportsScoring => InnerProvider.SupportsScoring;

		public bool SupportsMultipleResults => InnerProvider.SupportsMultipleResults;

		public bool SupportsFilters => InnerProvider.SupportsFilters;

		public bool SupportsPenalties => InnerProvider.SupportsPenalties;

		public bool SupportsStructureContext => InnerProvider.SupportsStructureContext;

		public bool SupportsDocumentSearches => InnerProvider.SupportsDocumentSearches;

		public bool SupportsPlaceables => InnerProvider.SupportsPlaceables;

		public bool SupportsTranslation => InnerProvider.SupportsTranslation;

		public bool SupportsFuzzySearch => InnerProvider.SupportsFuzzySearch;

		public bool SupportsWordCounts => InnerProvider.SupportsWordCounts;

		public Uri Uri
		{
			get { return new Uri("anytm." + InnerProvider.Uri.AbsoluteUri); }
		}


	}
}
