/*
 * Loads three termbase settings that each fail differently and checks that LoadTermbases returns
 * one failure per setting, in the settings' order, and adds none to the connector.
 */
using System.IO;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Exceptions;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Settings;
using Xunit;

namespace Garletor.MultiTerm.Tests.Core
{
    public class TermbaseLoaderTests
    {
        [Fact]
        public void TermbasesThatCannotBeOpenedComeBackWithTheReason()
        {
            // GetTempFileName creates an empty file, so the second setting names an existing file
            // while the first, with ".missing" appended, names none.
            string file = Path.GetTempFileName();
            try
            {
                var connector = new TermbaseConnector();
                var failures = TermbaseLoader.LoadTermbases(connector, new[]
                {
                    new TermbaseSettings { Local = true, Path = file + ".missing" },
                    new TermbaseSettings { Local = true, Path = file },
                    new TermbaseSettings { Local = false, Path = "http://localhost/\\%\\Glossary" },
                }, false, false);

                Assert.IsType<LocalTermbaseNotFoundException>(failures[0]);
                // The file is there, but the terminology engine that opens it is not installed.
                Assert.Equal(unchecked((int)0x80040154), Assert.IsType<COMException>(failures[1].OriginalException).ErrorCode);
                Assert.IsType<TermbaseServerException>(failures[2]);
                Assert.Empty(connector.Termbases);
            }
            finally
            {
                // Runs even when an assertion fails, so the temporary file does not stay behind.
                File.Delete(file);
            }
        }
    }
}
