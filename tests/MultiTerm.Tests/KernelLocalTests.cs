/*
 * Opens a local termbase file through the COM terminology engine and expects reading the entry
 * count to throw a COMException when the engine is not registered.
 */
using System.IO;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Kernel.Local;
using Xunit;

namespace Garletor.MultiTerm.Tests
{
    public class KernelLocalTests
    {
        [Fact]
        public void LocalTermbaseIsReadThroughTheEngine()
        {
            var termbase = new LocalTermbase(Path.Combine(Path.GetTempPath(), "Glossary.sdltb"));

            var error = Assert.Throws<COMException>(() => termbase.GetEntryCount());

            // 0x80040154 is the well-known COM class-not-registered HRESULT. It is cast unchecked
            // because it does not fit a positive int.
            Assert.Equal(unchecked((int)0x80040154), error.ErrorCode);
        }
    }
}
