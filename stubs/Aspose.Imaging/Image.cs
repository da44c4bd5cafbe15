// Stand-in for Aspose.Imaging's Image: loads PNG, JPEG, SVG, EMF and WMF images by their content and saves
// them. Raster images are decoded and encoded again through System.Drawing; vector images are saved as they
// were read. Any other content is refused with NotSupportedException.
using System;
using System.IO;
using System.Text;
using Aspose.Imaging.FileFormats.Emf;
using Aspose.Imaging.FileFormats.Jpeg;
using Aspose.Imaging.FileFormats.Png;
using Aspose.Imaging.FileFormats.Svg;
using Aspose.Imaging.FileFormats.Wmf;

namespace Aspose.Imaging
{
    public abstract class Image : IDisposable
    {
        protected Image(byte[] content)
        {
            Content = content;
        }

        internal byte[] Content { get; }

        public static Image Load(string filePath)
        {
            return Load(File.ReadAllBytes(filePath));
        }

        public static Image Load(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return Load(copy.ToArray());
            }
        }

        private static Image Load(byte[] content)
        {
            if (HasBytes(content, 0, 0x89, 0x50, 0x4E, 0x47))
            {
                return new PngImage(content);
            }
            if (HasBytes(content, 0, 0xFF, 0xD8))
            {
                return new JpegImage(content);
            }
            if (HasBytes(content, 0, 0xD7, 0xCD, 0xC6, 0x9A) || HasBytes(content, 0, 0x01, 0x00, 0x09, 0x00))
            {
                return new WmfImage(content);
            }
            if (HasBytes(content, 0, 0x01, 0x00, 0x00, 0x00) && HasBytes(content, 40, 0x20, 0x45, 0x4D, 0x46))
            {
                return new EmfImage(content);
            }
            var head = Encoding.UTF8.GetString(content, 0, Math.Min(content.Length, 1024));
            if (head.IndexOf("<svg", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return new SvgImage(content);
            }
            throw new NotSupportedException("The Aspose.Imaging stand-in loads PNG, JPEG, SVG, EMF and WMF images only.");
        }

        public void Save(string filePath, ImageOptionsBase options)
        {
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                Save(stream, options);
            }
        }

        public virtual void Save(Stream stream, ImageOptionsBase options)
        {
            stream.Write(Content, 0, Content.Length);
        }

        public void Dispose()
        {
        }

        private static bool HasBytes(byte[] content, int offset, params byte[] signature)
        {
            if (content.Length < offset + signature.Length)
            {
                return false;
            }
            for (var i = 0; i < signature.Length; i++)
            {
                if (content[offset + i] != signature[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
