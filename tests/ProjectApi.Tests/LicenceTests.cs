/*
 * Tests the licence check of the API's internal RunStatus class through reflection: the type is
 * loaded by name from the assembly holding Application, and an instance is made through its
 * non-public constructor.
 */
using System;
using System.Reflection;
using Garletor.Core.Licensing;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The API's licence gate checks out its feature from the licensing library; with no licence to be had it
    /// refuses, and the next call asks again.
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public void TheApiLicenceIsRefusedWhenNoneCanBeCheckedOut()
        {
            var type = typeof(Garletor.ProjectApi.Implementation.Application).Assembly
                .GetType("Garletor.ProjectApi.Implementation.RunStatus", true);
            var runStatus = (IRunStatus)Activator.CreateInstance(type, true);

            // Invoke wraps what CheckLicense throws in a TargetInvocationException, so the
            // LicenseException is checked as its inner exception.
            var first = Assert.Throws<TargetInvocationException>(() => type.GetMethod("CheckLicense").Invoke(runStatus, null));
            Assert.IsAssignableFrom<LicenseException>(first.InnerException);
            Assert.Throws<TargetInvocationException>(() => type.GetMethod("CheckLicense").Invoke(runStatus, null));
        }

        [Fact]
        public void AHandshakeAnsweredWrongLetsNoCallPass()
        {
            var type = typeof(Garletor.ProjectApi.Implementation.Application).Assembly
                .GetType("Garletor.ProjectApi.Implementation.RunStatus", true);
            var runStatus = (IRunStatus)Activator.CreateInstance(type, true);

            // The four values GetParameters hands out are passed back to SetParameters unchanged,
            // and CheckLicense is still expected to throw.
            runStatus.GetParameters(out var v1, out var v2, out var v3, out var v4);
            runStatus.SetParameters(v1, v2, v3, v4);
            Assert.Throws<TargetInvocationException>(() => type.GetMethod("CheckLicense").Invoke(runStatus, null));
        }
    }
}
