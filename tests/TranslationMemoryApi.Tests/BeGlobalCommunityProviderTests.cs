/*
 * Runs the community machine translation provider against a TestHttpServer on this machine. The
 * server's handler plays the service's side of a translation job: it lists one language pair,
 * accepts a job, reports the job's state and serves the result as TMX. Each test first clears the
 * provider's static list of supported pairs, a field shared by all instances that would otherwise
 * keep another server's answer. The first test follows a job to its translation. The second covers
 * a failed job and the plugin factory's credential checks, using a dictionary-backed credential
 * store.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.BeGlobalCommunity;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Xunit;

namespace Garletor.Language.Tests
{
	/// <summary>
	/// The BeGlobal Community machine translation provider (294) against a small service on this machine.
	/// </summary>
	public class BeGlobalCommunityProviderTests
	{
		private static readonly LanguagePair EnDe = new LanguagePair(CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"));

		private static string Response(string data)
		{
			// The payload goes inside response_data within the namespaced response envelope.
			return "<response xmlns=\"https://communityapi.translation-service.example/v1\"><response_data>" + data + "</response_data></response>";
		}

		private static TestHttpServer Service(string finalState)
		{
			// The variable is declared before it is assigned so the handler can read
			// service.BaseUrl. The handler runs only when a request comes in, after the
			// constructor has returned and the variable is set.
			TestHttpServer service = null;
			service = new TestHttpServer(call =>
			{
				// Pair 7 joins the service codes eng and ger. The translation POST below is
				// answered only on that pair's path.
				if (call.Path == "/v1/language-pairs")
					return (200, Response("<language_pairs><language_pair><id>7</id><source_language><id>eng</id></source_language>"
						+ "<target_language><id>ger</id></target_language></language_pair></language_pairs>"));
				if (call.Method == "POST" && call.Path == "/v1/language-pairs/7/translations/")
					return (200, Response("<job_id>42</job_id><translation_signature>sig</translation_signature><retrieval_url>" + service.BaseUrl + "/jobs/42</retrieval_url>"));
				// The job's state comes from finalState. With DONE the provider goes on to fetch
				// the TMX at the retrieval URL; with FAILED the search throws.
				if (call.Path == "/jobs/42")
					return (200, Response("<job_id>42</job_id><rate_in_wpm>10</rate_in_wpm><word_count>3</word_count><state>" + finalState + "</state><retrieval_url>"
						+ service.BaseUrl + "/files/42.tmx</retrieval_url>"));
				if (call.Path == "/files/42.tmx")
					return (200, "<tmx version=\"1.4\"><header srclang=\"en-US\"/><body><tu><tuv xml:lang=\"en-US\"><seg>Open the cover.</seg></tuv>"
						+ "<tuv xml:lang=\"de-DE\"><seg>Öffnen Sie die Abdeckung.</seg></tuv></tu></body></tmx>");
				// Any other request gets 404 with an empty body.
				return (404, "");
			});
			return service;
		}

		private static Segment Source(string text)
		{
			Segment segment = new Segment(EnDe.SourceCulture);
			segment.Add(text);
			return segment;
		}

		[Fact]
		public void TheProviderTranslatesASegmentThroughATranslationJobOfTheService()
		{
			// The static pair cache is cleared so the provider asks this test's server.
			TranslationProvider._SupportedLanguagePairs = null;
			using (TestHttpServer service = Service("DONE"))
			{
				TranslationProvider provider = new TranslationProvider(new Settings { ServiceUrl = service.BaseUrl, UserId = "u1", ApiKey = "k1" });
				ITranslationProviderLanguageDirection direction = provider.GetLanguageDirection(EnDe);
				SearchResult result = direction.SearchSegment(new SearchSettings(), Source("Open the cover.")).Results.Single();

				// The target is the de-DE segment of the served TMX, and the unit is marked as a
				// machine translation.
				Assert.Equal("Öffnen Sie die Abdeckung.", result.MemoryTranslationUnit.TargetSegment.ToPlain());
				Assert.Equal(TranslationUnitOrigin.MachineTranslation, result.MemoryTranslationUnit.Origin);
				Assert.Contains(service.Calls, c => c.Method == "POST" && c.Path == "/v1/language-pairs/7/translations/");
				// The service listed only eng to ger, so asking for en-US to ja-JP throws.
				Assert.Throws<NotSupportedException>(() => provider.GetLanguageDirection(new LanguagePair("en-US", "ja-JP")));
			}
		}

		[Fact]
		public void AFailedJobIsAnErrorAndAFactoryWithoutCredentialsOpensNoProvider()
		{
			TranslationProvider._SupportedLanguagePairs = null;
			using (TestHttpServer service = Service("FAILED"))
			{
				TranslationProvider provider = new TranslationProvider(new Settings { ServiceUrl = service.BaseUrl, UserId = "u1", ApiKey = "k1" });
				Exception failed = Assert.ThrowsAny<Exception>(() => provider.GetLanguageDirection(EnDe).SearchSegment(new SearchSettings(), Source("Open the cover.")));
				// A job ending in FAILED raises an exception whose message says no result came in
				// time.
				Assert.Contains("did not return a result in time", failed.Message);
			}

			TranslationProviderPluginFactory factory = new TranslationProviderPluginFactory();
			Uri uri = new Uri("beglobalcommunity://");
			Assert.True(factory.SupportsTranslationProviderUri(uri));
			// With no credential stored for the URI, the factory refuses to create a provider.
			Assert.Throws<TranslationProviderAuthenticationException>(() => factory.CreateTranslationProvider(uri, null, new CredentialStore()));
			CredentialStore store = new CredentialStore();
			// The stored credential is the serialized settings holding the user id and key.
			store.AddCredential(uri, new TranslationProviderCredential(new Settings { UserId = "u1", ApiKey = "k1" }.Serialize(), true));
			Assert.IsType<TranslationProviderPlugin>(factory.CreateTranslationProvider(uri, null, store));
		}

		private sealed class CredentialStore : ITranslationProviderCredentialStore
		{
			private readonly Dictionary<Uri, TranslationProviderCredential> _credentials = new Dictionary<Uri, TranslationProviderCredential>();

			public TranslationProviderCredential GetCredential(Uri uri)
			{
				// TryGetValue leaves credential null for a URI never added, which the factory
				// treats as no credentials.
				_credentials.TryGetValue(uri, out TranslationProviderCredential credential);
				return credential;
			}

			public void AddCredential(Uri uri, TranslationProviderCredential credential)
			{
				// The indexer replaces any earlier credential for the same URI.
				_credentials[uri] = credential;
			}
		}
	}
}
