using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Moq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud tasks (320): the task management service the language cloud module registers asks the account's BFF
    /// client, pointed at the fake back end, whether a task is the signed-in user's.
    /// </summary>
    public class CloudTasksTests
    {
        [Fact]
        public void A_task_is_the_users_when_the_cloud_gives_its_details_and_not_when_the_cloud_refuses_them()
        {
            using (var server = new FakeServer(r => r.Path.StartsWith("/studio-bff/v1/tasks/5f1a/")
                ? new FakeServer.Answer { Body = "{\"Id\":\"5f1a\",\"Name\":\"Translation\",\"FileName\":\"a.docx\",\"Description\":\"\",\"ProjectName\":\"P\",\"TaskBasicType\":\"manual\"}" }
                : new FakeServer.Answer { Status = 403, Body = "{\"errorCode\":\"FORBIDDEN\",\"message\":\"not yours\"}" }))
            {
                var container = new SimpleInjectorContainerWrapper();
                new PlatformModule().MinimumAPIFunctionality(container);
                new TelemetryModule(true).MinimumAPIFunctionality(container);
                container.Register(() => new Mock<IExceptionHandlingService>().Object);
                new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
                new LanguageCloudModule().Initialize(container);
                var account = container.GetInstance<IApiContext>();
                account.UrlGlobalApi = server.Url;
                account.UrlRegionalApi = server.Url.TrimEnd('/');
                account.AccessToken = "tok";
                account.HasAccountLoggedIn = true;
                var bff = container.GetInstance<IApiClientBuilder>().BuildDefault<IStudioBFFService, StudioBFFService>();
                var tasks = container.GetInstance<ITaskManagementService>();

                Assert.True(tasks.IsTaskAssignedToCurrentUser("5f1a", bff).Result);
                Assert.False(tasks.IsTaskAssignedToCurrentUser("6b2c", bff).Result);
                Assert.Contains(server.Requests, r => r.Path == "/studio-bff/v1/tasks/6b2c/task-details");
            }
        }
    }
}
