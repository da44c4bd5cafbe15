/*
 * Preview variant of the writer: when the file completes, it saves the PSD image held by the base
 * class as a JPEG at the output path.
 */
using Autofac;

using Aspose.PSD.ImageOptions;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Writer
{
    class PhotoshopPreviewWriter : PhotoshopWriter
    {
        public PhotoshopPreviewWriter(IComponentContext componentContext) : base(componentContext)
        {
        }

        public override void FileComplete()
        {
            string filePath = _outputFileProperties.OutputFilePath;
            try
            {
                PsdImage.Save(filePath,new JpegOptions());
            }
            finally
            {
                // The image is disposed even when Save throws.
                DisposePsdImage();
            }
        }
    }
}
