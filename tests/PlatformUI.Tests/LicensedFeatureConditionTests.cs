/*
 * Checks that a licensed-feature condition takes its value from whatever ILicensingService sits in
 * the global service context. The check uses a stub licence whose active features are a plain set
 * that the test fills in.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation.Conditions;
using Garletor.Desktop.Platform.Services;
using Xunit;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// A menu item tied to a licensed feature is available only while the application's licence
    /// has the feature: without a licensing service nothing is licensed.
    /// </summary>
    public class LicensedFeatureConditionTests
    {
        /// <summary>
        /// Stub licence in which only IsFeatureActive depends on state; every other member returns
        /// a fixed value or does nothing.
        /// </summary>
        private class Licence : ILicensingService
        {
            /// <summary>
            /// Public and mutable so the test can switch a feature on after the licence is
            /// registered, without registering it again.
            /// </summary>
            public readonly HashSet<string> Features = new HashSet<string>();

            public bool IsFeatureActive(string feature) => Features.Contains(feature);

            public string LicenseName => "Test";

            public int? MaxTargetLanguages => null;

            public int? MaxTranslationUnits => null;

            public bool StartupLicenseCheck(bool showDialog) => false;

            public void ShowLicenseDialog()
            {
            }

            public bool IsStarted => true;

            public void Start()
            {
            }

            public void Stop()
            {
            }
        }

        [Fact]
        public void The_condition_follows_the_licence_and_is_unlicensed_without_one()
        {
            // The no-licence case can only be checked while the global context holds no licensing
            // service. That context is reached statically, so a service registered earlier in the
            // same process would still be there.
            if (!GlobalServices.Context.TryGetService(out ILicensingService _))
            {
                Assert.False(new LicensedFeatureCondition("Alignment").Value);
            }

            var licence = new Licence();
            GlobalServices.Context.RegisterService(licence);
            var condition = new LicensedFeatureCondition("Alignment");
            Assert.False(condition.Value);

            var changes = 0;
            // The condition does not watch the Features set. Update re-asks the licence, and the
            // false-to-true switch is expected to raise ValueChanged exactly once.
            condition.ValueChanged += c => changes++;
            licence.Features.Add("Alignment");
            condition.Update();
            Assert.True(condition.Value);
            Assert.Equal(1, changes);
            // The same registered licence still reports false for a feature that was never added.
            Assert.False(new LicensedFeatureCondition("Projects").Value);
        }
    }
}
