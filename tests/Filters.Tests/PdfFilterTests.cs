using System;
using System.Reflection;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class PdfFilterTests
    {
        [Fact]
        public void ThePdfFilterStopsAtItsLicenceCheckWhenNoLicenceShips()
        {
            var licenser = Assembly.Load("Garletor.FileTypeSupport.Native.PDF").GetType("Garletor.FileTypeSupport.Native.PDF.AsposeLicenser", true);

            var stop = Assert.Throws<TargetInvocationException>(() => licenser.GetMethod("LoadLicense").Invoke(null, null));
            Assert.IsType<InvalidOperationException>(stop.InnerException);
        }
    }
}
