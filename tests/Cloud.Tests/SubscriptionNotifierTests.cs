/*
 * Checks that the language cloud module registers SubscriptionNotifier, and how the notifier
 * drives a notification shower. The Moq shower returns itself from each builder call so the fluent
 * chain reaches Show, and it captures the list passed to WithAlwaysVisibleDetails. With
 * NotificationMessages.None nothing is shown. With an expired subscription, one notification is
 * shown in the LCSubscriptionGroup group; its details are the expiry text followed by the
 * account's selected tenant id.
 */
using System;
using System.Collections.Generic;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.UI;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using Moq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The subscription notifier the language cloud module registers shows why the cloud refuses the account's work
    /// in the program's notifications, naming the account; a message of none shows nothing.
    /// </summary>
    public class SubscriptionNotifierTests
    {
        [Fact]
        public void An_expired_subscription_is_shown_with_its_account_and_no_message_shows_nothing()
        {
            var shower = new Mock<INotificationShower>();
            List<string> details = null;
            // Each builder call returns the same mock, so the chained calls reach Show; without
            // these setups a loose Moq mock returns null and the chain would throw.
            shower.Setup(s => s.Create(It.IsAny<string>(), It.IsAny<Guid>())).Returns(shower.Object);
            // Keeps the last details list, so its contents can be compared after Show.
            shower.Setup(s => s.WithAlwaysVisibleDetails(It.IsAny<List<string>>())).Callback<List<string>>(d => details = d).Returns(shower.Object);
            shower.Setup(s => s.WithClearAction(It.IsAny<string>())).Returns(shower.Object);
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);
            // The container only proves the registration; the notifier under test is built
            // directly on the mock shower so its calls can be observed.
            Assert.IsType<SubscriptionNotifier>(container.GetInstance<ISubscriptionNotifier>());
            var notifier = new SubscriptionNotifier(shower.Object);
            // The tenant id set here is the value expected as the second detail line.
            var account = Mock.Of<IApiContext>(a => a.SelectedTenantId == "acc-1");

            notifier.Show(NotificationMessages.None, account);
            // No call to Show, with any arguments, is allowed for the None message.
            shower.Verify(s => s.Show(It.IsAny<string>(), It.IsAny<string>()), Times.Never());

            notifier.Show(NotificationMessages.LCSubscriptionIsExpired, account);
            shower.Verify(s => s.Show("LCSubscriptionGroup", It.IsAny<string>()), Times.Once());
            Assert.Equal(new[] { StringResources.LanguageCloudError_SubscriptionExpired, "acc-1" }, details);
        }
    }
}
