/*
 * Checks that termbase and user cookies parse from their delimited text, and that making the local
 * connector throws a COMException with the code the test expects when the engine is not installed.
 */
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Core.Connectors;
using Xunit;

namespace Garletor.MultiTerm.Tests.Core
{
    public class ConnectorsTests
    {
        [Fact]
        public void CookiesAreReadFromTheirText()
        {
            // This cookie gives name "Glossary", guid "abc", NormalUser privilege and ForceLocal
            // set.
            var termbase = TermbaseCookie.Parse("Glossary|*|abc|+|1|||FL");
            Assert.Equal("Glossary", termbase.TermbaseNameOrPath);
            Assert.Equal("abc", termbase.Guid);
            Assert.Equal(ServerPrivilege.NormalUser, termbase.ServerPrivilege);
            Assert.True(termbase.ForceLocal);

            // A user cookie that is only a guid leaves ForceLocal false.
            var user = UserCookie.Parse("abc");
            Assert.Equal("abc", user.Guid);
            Assert.False(user.ForceLocal);
        }

        [Fact]
        public void TheLocalConnectorFailsAsOnAMachineWithoutTheEngine()
        {
            var error = Assert.Throws<COMException>(() => new LegacyInlineConnector());
            Assert.Equal(unchecked((int)0x80040154), error.ErrorCode);
        }
    }
}
