/*
 * Checks that a file with an image header is offered no file type because the filter's sniffer
 * fails its licence check. The manager records a message that starts with the file type id, and
 * building the sniffer directly throws InvalidOperationException.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.Photoshop;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class PhotoshopFilterTests
    {
        [Fact]
        public void APhotoshopImageStopsAtTheLicenceCheckOfTheFilterWhenNoLicenceShips()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                // A Photoshop header: signature, version 1, reserved, 3 channels, 1 x 1 pixels, 8 bits, RGB.
                var image = roundTrip.Path("poster.psd");
                File.WriteAllBytes(image, new byte[] { 0x38, 0x42, 0x50, 0x53, 0, 1, 0, 0, 0, 0, 0, 0, 0, 3, 0, 0, 0, 1, 0, 0, 0, 1, 0, 8, 0, 3 });

                // OfferedFileType returns null rather than throwing when the sniffer cannot be
                // built.
                Assert.Null(roundTrip.OfferedFileType(image));
                Assert.Contains(roundTrip.Messages, message => message.StartsWith("Photoshop v 1.0.0.0: ", StringComparison.Ordinal));
                Assert.Throws<InvalidOperationException>(() => new PhotoshopSniffer());
            }
        }
    }
}
