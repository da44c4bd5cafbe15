// Stand-in for Aspose.PSD's Image: loads an image. The stand-in loads Photoshop images (.psd) only: see PsdImage.
using System;
using System.IO;
using Aspose.PSD.FileFormats.Psd;

namespace Aspose.PSD
{
    public abstract class Image : IDisposable
    {
        public abstract FileFormat FileFormat { get; }

        public static Image Load(string filePath)
        {
            var content = File.ReadAllBytes(filePath);
            if (content.Length < 26 || content[0] != '8' || content[1] != 'B' || content[2] != 'P' || content[3] != 'S')
            {
                throw new NotSupportedException("The Aspose.PSD stand-in loads Photoshop images only.");
            }
            return new PsdImage();
        }

        public abstract void Save(string filePath, ImageOptionsBase options);

        public void Dispose()
        {
        }
    }
}
