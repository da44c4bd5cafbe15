using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The base of a machine translation provider: it translates segments in the language directions the
	/// engine offers and takes no updates. Its status is asked of the engine on first use and again on
	/// <see cref="RefreshStatusInfo"/>.
	/// </summary>
	public abstract class AbstractMachineTranslationProvider : ITranslationProvider
	{
		private ProviderStatusInfo _statusInfo;

		/// <summary>Asks the engine whether it can be used.</summary>
		protected abstract ProviderStatusInfo GetStatusInfo();

		public abstract Uri Uri { get; }

		public abstract string Name { get; }

		/// <summary>The language directions the engine translates.</summary>
		public abstract IList<LanguagePair> SupportedLanguageDirections { get; }

		public abstract bool SupportsLanguageDirection(LanguagePair languageDirection);

		public abstract ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection);

		public ProviderStatusInfo StatusInfo
		{
			get
			{
				if (_statusInfo == null)
					RefreshStatusInfo();
				return _statusInfo;
			}
		}

		public void RefreshStatusInfo()
		{
			_statusInfo = GetStatusInfo();
		}

		public virtual bool SupportsTaggedInput => true;

		public virtual bool SupportsScoring => false;

		public virtual bool SupportsSearchForTranslationUnits => false;

		public virtual bool SupportsMultipleResults => false;

		public virtual bool SupportsFilters => false;

		public virtual bool SupportsPenalties => false;

		public virtual bool SupportsStructureContext => false;

		public virtual bool SupportsDocumentSearches => false;

		public virtual bool SupportsUpdate => false;

		public virtual bool SupportsPlaceables => false;

		public virtual bool SupportsTranslation => true;

		public virtual bool SupportsFuzzySearch => false;

		public virtual bool SupportsConcordanceSearch => false;

		public virtual bool SupportsSourceConcordanceSearch => false;

		public virtual bool SupportsTargetConcordanceSearch => false;

		public virtual bool SupportsWordCounts => false;

		public TranslationMethod TranslationMethod => TranslationMethod.MachineTranslation;

		public bool IsReadOnly => true;

		public virtual string SerializeState()
		{
			return null;
		}

		public virtual void LoadState(string translationProviderState)
		{
		}
	}
}
