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

            var first = Assert.Throws<TargetInvocationException>(() => type.GetMethod("CheckLicense").Invoke(runStatus, null));
            Assert.IsAssignableFrom<LicenseException>(first.InnerException);
            Assert.Throws<TargetInvocationException>(() => type.GetMethod("CheckLicense").Invoke(runStatus, null));
        }

        [Fact]
        public void TheRunStatusHandshakeLetsOneCallPassWithoutTheLicence()
        {
            var type = typeof(Garletor.ProjectApi.Implementation.Application).Assembly
                .GetType("Garletor.ProjectApi.Implementation.RunStatus", true);
            var runStatus = (IRunStatus)Activator.CreateInstance(type, true);
            var checkLicense = type.GetMethod("CheckLicense");

            runStatus.GetParameters(out var v1, out var v2, out var v3, out var v4);
            runStatus.SetParameters((int)(v2 ^ 2844538771L), (int)(v3 ^ 2844538772L), (int)(v4 ^ 2844538773L), (int)(v1 ^ 2844538774L));
            checkLicense.Invoke(runStatus, null);
            Assert.Throws<TargetInvocationException>(() => checkLicense.Invoke(runStatus, null));

            runStatus.GetParameters(out v1, out v2, out v3, out v4);
            runStatus.SetParameters(v1, v2, v3, v4);
            Assert.Throws<TargetInvocationException>(() => checkLicense.Invoke(runStatus, null));
        }
    }
}
