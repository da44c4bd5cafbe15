/*
 * Drives RestApi against an in-process TestHttpServer that answers by path. The calls run in
 * order: list the language pairs, create a job by multipart POST, poll its status and download the
 * result. The test then inspects the headers the server recorded. A second test checks that an
 * error body becomes a BeGlobalException with its code and message, and that an address with no
 * service raises BeGlobalUnavailableException.
 */
using System;
using System.Linq;
using System.Text;
using Garletor.LanguagePlatform.BeGlobalCommunity;
using Garletor.LanguagePlatform.BeGlobalCommunity.Api;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;
using Xunit;

namespace Garletor.Language.Tests
{
	public class BeGlobalCommunityTests
	{
		/// <summary>
		/// Wraps the given data in the service's response envelope and namespace.
		/// </summary>
		private static string Response(string data)
		{
			return "<response xmlns=\"https://communityapi.translation-service.example/v1\"><response_data>" + data + "</response_data></response>";
		}

		[Fact]
		public void ClientListsLanguagePairsAndRunsATranslationJobAgainstTheService()
		{
			// The variable is declared before assignment so that the handler can capture it and
			// read BaseUrl for the retrieval URLs; the handler runs only after construction.
			TestHttpServer service = null;
			service = new TestHttpServer(call =>
			{
				if (call.Path == "/v1/language-pairs")
					return (200, Response("<language_pairs><language_pair><id>7</id><source_language><id>eng</id></source_language>"
						+ "<target_language><id>ger</id></target_language></language_pair></language_pairs>"));
				if (call.Method == "POST" && call.Path == "/v1/language-pairs/7/translations/")
					return (200, Response("<job_id>42</job_id><translation_signature>sig</translation_signature><retrieval_url>" + service.BaseUrl + "/jobs/42</retrieval_url>"));
				if (call.Path == "/jobs/42")
					return (200, Response("<job_id>42</job_id><rate_in_wpm>10</rate_in_wpm><word_count>3</word_count><state>DONE</state><retrieval_url>"
						+ service.BaseUrl + "/files/42.tmx</retrieval_url>"));
				if (call.Path == "/files/42.tmx")
					return (200, "<tmx/>");
				// Any other request gets 404, so a call to an unexpected path fails the test.
				return (404, "");
			});
			using (service)
			{
				RestApi api = new RestApi(new Settings { ServiceUrl = service.BaseUrl, UserId = "u1", ApiKey = "k1" });
				LanguagePairInfo pair = api.GetLanguagePairInfos().LanguagePairInfos.Single();
				Assert.Equal("7", pair.LanguagePairId);
				// The three-letter code ger must come back as a culture whose two-letter name is
				// de.
				Assert.Equal("de", pair.LanguagePair.TargetCulture.TwoLetterISOLanguageName);

				JobDescriptor job = api.CreateJob("7", Encoding.UTF8.GetBytes("<tmx/>"));
				// Status is fetched from the job's retrieval URL, and the status's own retrieval
				// URL is the download address.
				JobStatus status = api.GetJobStatus(job);
				Assert.Equal(JobState.Done, status.State);
				Assert.Equal("<tmx/>", Encoding.UTF8.GetString(api.GetTranslatedFile(status.DownloadUri)));

				TestHttpServer.Call create = service.Calls.Single(c => c.Method == "POST");
				// Basic authentication is the Base64 of UserId:ApiKey in UTF-8.
				Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("u1:k1")), create.Authorization);
				Assert.StartsWith("multipart/form-data; boundary=", create.ContentType);
				Assert.Contains("filename=\"source_file.tmx\"", Encoding.UTF8.GetString(create.Body));
			}
		}

		[Fact]
		public void ServiceErrorsCarryTheirCodeAndAnUnreachableServiceIsUnavailable()
		{
			using (TestHttpServer service = new TestHttpServer(call => (403, "<error><error_code>1009</error_code><error_message>bad key</error_message></error>")))
			{
				RestApi api = new RestApi(new Settings { ServiceUrl = service.BaseUrl, UserId = "u1", ApiKey = "wrong" });
				BeGlobalException ex = Assert.Throws<BeGlobalException>(() => api.GetUserDetails());
				Assert.Equal("1009", ex.BeGlobalErrorCode);
				Assert.Equal("bad key", ex.BeGlobalErrorMessage);
			}
			// No service is expected at this address. The 5000 ms timeout bounds the wait, and the
			// failure must be reported as unavailability.
			RestApi offline = new RestApi(new Settings { ServiceUrl = "http://127.0.0.1:9", Timeout = 5000 });
			Assert.Throws<BeGlobalUnavailableException>(() => offline.GetLanguagePairInfos());
		}
	}
}
