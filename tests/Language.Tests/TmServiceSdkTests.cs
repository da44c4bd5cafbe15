/*
 * Tests the TM service SDK against a TestHttpServer whose handler chooses a reply by path and
 * method and answers 404 or 500 otherwise. They cover password login with token caching, a refused
 * login, paged listing of translation memories, creating a container, metadata holding a large
 * integer, and cloud sign-in with a session header. Each test then inspects service.Calls to check
 * what the client actually sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Garletor.TmService.Sdk;
using Garletor.TmService.Sdk.Authentication;
using Garletor.TmService.Sdk.Model;
using Xunit;

namespace Garletor.Language.Tests
{
	public class TmServiceSdkTests
	{
		[Fact]
		public void UserLogsInForABearerTokenThatIsKeptUntilItExpires()
		{
			// Only the token endpoint answers with 200 here; any other path gets 404.
			using (TestHttpServer service = new TestHttpServer(call => call.Path == "/authentication/api/token"
				? (200, "{\"access_token\":\"tok-1\",\"expires_in\":7200}")
				: (404, "")))
			{
				TmServiceRestClientAuthInfo user = new TmServiceRestClientAuthInfo { LoginType = LoginType.GarletorUser, Username = "ann", Password = "pw" };
				TmServiceLoginHelper login = new TmServiceLoginHelper(user, new Uri(service.BaseUrl), IdentityService.Instance());
				Assert.Equal("Bearer tok-1", login.LoginUser().ToString());
				// The second login reuses the cached token, so the server sees exactly one
				// request. ForceRefreshToken then returns false.
				Assert.Equal("Bearer tok-1", login.LoginUser().ToString());
				TestHttpServer.Call token = service.Calls.Single();
				Assert.Equal("POST", token.Method);
				string form = Encoding.UTF8.GetString(token.Body);
				Assert.Contains("username=ann", form);
				Assert.Contains("grant_type=password", form);
				Assert.False(login.ForceRefreshToken());
			}
		}

		[Fact]
		public void ARefusedLoginThrowsAndCachesNoToken()
		{
			using (TestHttpServer service = new TestHttpServer(call => (401, "")))
			{
				IIdentityService identities = IdentityService.Instance();
				TmServiceRestClientAuthInfo user = new TmServiceRestClientAuthInfo { LoginType = LoginType.GarletorUser, Username = "ann", Password = "wrong" };
				TmServiceLoginHelper login = new TmServiceLoginHelper(user, new Uri(service.BaseUrl), identities);
				// A 401 makes LoginUser throw, and ForceRefreshToken returns true because no token
				// was stored.
				Assert.ThrowsAny<Exception>(() => login.LoginUser());
				Assert.True(login.ForceRefreshToken());
			}
		}

		private const string Token = "{\"access_token\":\"tok-2\",\"expires_in\":7200}";

		private static string TmPage(int count)
		{
			// Count is always 28 whatever the page holds; the client keeps requesting pages until
			// it has that many items.
			return "{\"Count\":28,\"Items\":[" + string.Join(",", Enumerable.Range(0, count).Select(i => "{\"Name\":\"tm" + i + "\"}")) + "]}";
		}

		[Fact]
		public void TheRestClientReadsTheServersTranslationMemoriesPageByPageWithItsToken()
		{
			int pages = 0;
			using (TestHttpServer service = new TestHttpServer(call => call.Path == "/authentication/api/token" ? (200, Token)
				: call.Path.StartsWith("/api/tm-service/v1/tms?") ? (200, TmPage(pages++ == 0 ? 25 : 3))
				: (404, "")))
			{
				TmServiceRestClient client = new TmServiceRestClient(new Uri(service.BaseUrl), "bob", "pw", new ClientSettings { Location = ServiceLocation.OnPremise });
				List<TranslationMemory> tms = client.GetTranslationMemories(false);
				Assert.Equal(28, tms.Count);
				Assert.Equal("tm2", tms[27].Name);
				List<TestHttpServer.Call> lists = service.Calls.Where(c => c.Path.StartsWith("/api/tm-service")).ToList();
				Assert.Equal(2, lists.Count);
				// The second request skips 25 and takes 25, and its query, once unescaped, names
				// IsProjectTm.
				Assert.Contains("$skip=25&$top=25", lists[1].Path);
				Assert.Contains("IsProjectTm", Uri.UnescapeDataString(lists[1].Path));
				Assert.All(lists, c => Assert.Equal("Bearer tok-2", c.Authorization));
			}
		}

		[Fact]
		public void CreatingAContainerPostsItAndReadsBackWhatTheServerStored()
		{
			Guid id = Guid.NewGuid();
			using (TestHttpServer service = new TestHttpServer(call => call.Path == "/authentication/api/token" ? (200, Token)
				: call.Method == "POST" && call.Path == "/api/tm-service/v1/containers" ? (200, "\"" + id + "\"")
				: call.Path == "/api/tm-service/v1/containers/" + id ? (200, "{\"ContainerId\":\"" + id + "\",\"DisplayName\":\"Main\",\"DatabaseName\":\"db1\"}")
				: (404, "")))
			{
				TmServiceRestClient client = new TmServiceRestClient(new Uri(service.BaseUrl), "carl", "pw", new ClientSettings { Location = ServiceLocation.OnPremise });
				RestContainer created = client.CreateContainer(new RestContainer { DisplayName = "Main", DatabaseName = "db1" });
				Assert.Equal(id, created.ContainerId);
				Assert.Equal("Main", created.DisplayName);
				TestHttpServer.Call post = service.Calls.Single(c => c.Method == "POST" && c.Path.EndsWith("/containers"));
				// The container is posted as UTF-8 JSON.
				Assert.Equal("application/json; charset=utf-8", post.ContentType);
				Assert.Contains("\"DatabaseName\":\"db1\"", Encoding.UTF8.GetString(post.Body));
			}
		}

		[Fact]
		public void AMemorysMetadataKeepsAnIntegerBeyondThe32BitRange()
		{
			Guid id = Guid.NewGuid();
			using (TestHttpServer service = new TestHttpServer(call => call.Path == "/authentication/api/token" ? (200, Token)
				: call.Path == "/api/tm-service/v1/tms/" + id ? (200, "{\"Name\":\"tm\",\"Metadata\":{\"IsProjectTm\":false,\"CreatedAt\":1700000000000}}")
				: (404, "")))
			{
				TmServiceRestClient client = new TmServiceRestClient(new Uri(service.BaseUrl), "erin", "pw", new ClientSettings { Location = ServiceLocation.OnPremise });
				TranslationMemory tm = client.GetTranslationMemory(id);
				// 1700000000000 exceeds Int32.MaxValue (2147483647), so this passes only if the
				// value is kept as a long.
				Assert.Equal(1700000000000L, tm.Metadata.Single(m => m.Key == "CreatedAt").Value);
			}
		}

		[Fact]
		public void AServerErrorThrowsAndACloudUserSendsItsSessionHeader()
		{
			// With default ClientSettings the client signs in at the gw-identity-web login path
			// and sends the session as "LC SID=". Every other call gets 500, so the error message
			// carries that status.
			using (TestHttpServer service = new TestHttpServer(call => call.Path == "/gw-identity-web/login" ? (200, "{\"Token\":\"sid-9\"}") : (500, "")))
			{
				TmServiceRestClient client = new TmServiceRestClient(new Uri(service.BaseUrl), "dora", "pw", new ClientSettings());
				HttpRequestException error = Assert.Throws<HttpRequestException>(() => client.GetTuCount(Guid.NewGuid(), "en-US", "de-DE"));
				Assert.Contains("500", error.Message);
				TestHttpServer.Call count = service.Calls.Last();
				Assert.StartsWith("/api/tm-service/v1/tms/", count.Path);
				Assert.Equal("LC SID=sid-9", count.Authorization);
			}
		}

		[Fact]
		public void ACloudUserLogsInOnceForSeveralRequests()
		{
			// Every path other than the login answers "3", which the client reads as the unit
			// count.
			using (TestHttpServer service = new TestHttpServer(call => call.Path == "/gw-identity-web/login" ? (200, "{\"Token\":\"sid-7\"}") : (200, "3")))
			{
				TmServiceRestClient client = new TmServiceRestClient(new Uri(service.BaseUrl), "fred", "pw", new ClientSettings());
				Guid tm = Guid.NewGuid();
				Assert.Equal(3, client.GetTuCount(tm, "en-US", "de-DE"));
				Assert.Equal(3, client.GetTuCount(tm, "en-US", "de-DE"));
				// Two count calls cause a single login request, so the session is kept between
				// requests.
				Assert.Single(service.Calls, c => c.Path == "/gw-identity-web/login");
			}
		}
	}
}
