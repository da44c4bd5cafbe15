/*
 * Tests that a local termbase fails when connecting and surfaces the COM error inside a
 * ConnectionException, both from Connect and from reading Name.
 */
using System.IO;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Client.Api;
using Garletor.MultiTerm.Client.Api.Exceptions;
using Xunit;

namespace Garletor.MultiTerm.Tests.Client
{
    public class ClientApiTests
    {
        [Fact]
        public void LocalTermbaseReportsTheMissingEngineWhenConnecting()
        {
            var termbase = new LocalTermbase(Path.Combine(Path.GetTempPath(), "Glossary.sdltb"));

            Assert.Throws<ConnectionException>(() => termbase.Name);
            var error = Assert.Throws<ConnectionException>(() => termbase.Connect());

            // unchecked is needed because the HRESULT exceeds int.MaxValue; the cast keeps its bit
            // pattern as a negative int to compare with ErrorCode.
            Assert.Equal(unchecked((int)0x80040154), Assert.IsType<COMException>(error.InnerException).ErrorCode);
            Assert.False(termbase.IsConnected);
        }
    }
}
