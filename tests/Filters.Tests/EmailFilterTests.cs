/*
 * Checks that a message file with mail headers and a plain-text body is matched to the email file
 * type, and that converting it to a bilingual document then fails with an
 * InvalidOperationException raised from inside the licence loader.
 */
using System;
using System.IO;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class EmailFilterTests
    {
        [Fact]
        public void AnEmailMessageIsOfferedToTheEmailTypeAndStopsAtTheLicenceCheckWhenNoLicenceShips()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var message = roundTrip.Path("note.eml");
                File.WriteAllText(message, "From: ann@example.com\r\nTo: bob@example.com\r\nSubject: Hello\r\n" +
                    "Content-Type: text/plain; charset=utf-8\r\n\r\nSee you soon.\r\n");

                Assert.Equal("EMAIL v 1.0.0.0", roundTrip.OfferedFileType(message));
                var stop = Assert.Throws<InvalidOperationException>(() => roundTrip.ToBilingual(message, message + ".sdlxliff"));
                Assert.Contains("EmailLicenser.LoadLicense", stop.StackTrace);
            }
        }
    }
}
