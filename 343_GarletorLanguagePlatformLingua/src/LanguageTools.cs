using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.Lingua
{
	/// <summary>
	/// The linguistic tools of one language of a translation memory: tokenizing with the
	/// memory's settings, and the hashes and fuzzy index features of tokenized segments.
	/// </summary>
	public class LanguageTools
	{
		private readonly IResourceDataAccessorAsync _resources;
		private TokenizationContext _context;

		public LanguageTools(IResourceDataAccessorAsync resources, CultureCode culture, ICultureMetadataManager cultureMetadataManager,
			BuiltinRecognizers recognizers, TokenizerFlags tokenizerFlags)
		{
			_resources = resources;
			Culture = culture ?? throw new ArgumentNullException(nameof(culture));
			CultureMetadataManager = cultureMetadataManager;
			Recognizers = recognizers;
			TokenizerFlags = tokenizerFlags;
		}

		public CultureCode Culture { get; }

		public ICultureMetadataManager CultureMetadataManager { get; }

		public BuiltinRecognizers Recognizers { get; }

		public TokenizerFlags TokenizerFlags { get; }

		/// <summary>
		/// The tokenizer of this language, set up once with the memory's recognizers and flags.
		/// </summary>
		public Task<TokenizationContext> GetTokenizationContextAsync()
		{
			if (_context == null)
			{
				TokenizerSetup setup = new TokenizerSetup
				{
					Culture = (CultureInfo)Culture,
					BuiltinRecognizers = Recognizers,
					TokenizerFlags = TokenizerFlags
				};
				_context = new TokenizationContext(setup.Culture, setup);
			}
			return Task.FromResult(_context);
		}

		/// <summary>
		/// Tokenizes the segment unless it has its tokens.
		/// </summary>
		public async Task EnsureTokenizedSegmentAsync(Segment segment)
		{
			if (segment == null || segment.Tokens != null)
				return;
			TokenizationContext context = await GetTokenizationContextAsync();
			segment.Tokens = context.Tokenizer.Tokenize(segment);
		}

		public async Task<long> ComputeIdentityHashAsync(Segment segment)
		{
			await EnsureTokenizedSegmentAsync(segment);
			return SegmentHasher.ComputeIdentityHash(segment.Tokens);
		}

		public async Task<long> ComputeRelaxedHashAsync(Segment segment)
		{
			await EnsureTokenizedSegmentAsync(segment);
			return SegmentHasher.ComputeRelaxedHash(segment.Tokens);
		}

		public async Task<List<int>> ComputeWordFeaturesAsync(Segment segment)
		{
			await EnsureTokenizedSegmentAsync(segment);
			return SegmentHasher.ComputeWordFeatures(segment.Tokens);
		}

		public List<int> ComputeCharacterFeatures(Segment segment)
		{
			return SegmentHasher.ComputeCharacterFeatures(segment.ToPlain(true));
		}

		/// <summary>
		/// A hash of what tokenizing depends on; units tokenized under another signature need
		/// reindexing.
		/// </summary>
		public long TokenizationSignatureHash
		{
			get { return SegmentHasher.Hash(Culture.Name + "|" + (int)Recognizers + "|" + (int)TokenizerFlags); }
		}

		/// <summary>
		/// Whether the data accessor has a resource of the kind for this language.
		/// </summary>
		public async Task<bool> HasResourceAsync(LanguageResourceType type)
		{
			if (_resources == null)
				return false;
			return await _resources.GetResourceStatusAsync(Culture, type, true) != ResourceStatus.NotAvailable;
		}
	}
}
