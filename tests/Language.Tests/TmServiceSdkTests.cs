using System;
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
			using (TestHttpServer service = new TestHttpServer(call => call.Path == "/authentication/api/token"
				? (200, "{\"access_token\":\"tok-1\",\"expires_in\":7200}")
				: (404, "")))
			{
				TmServiceRestClientAuthInfo user = new TmServiceRestClientAuthInfo { LoginType = LoginType.GarletorUser, Username = "ann", Password = "pw" };
				TmServiceLoginHelper login = new TmServiceLoginHelper(user, new Uri(service.BaseUrl), IdentityService.Instance());
				Assert.Equal("Bearer tok-1", login.LoginUser().ToString());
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
				Assert.ThrowsAny<Exception>(() => login.LoginUser());
				Assert.True(login.ForceRefreshToken());
			}
		}
	}
}
