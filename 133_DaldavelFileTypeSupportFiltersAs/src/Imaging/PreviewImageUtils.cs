/*
 * Shrinks images for previews with Aspose.Imaging, loading the Imaging license in the static
 * constructor. CompressArchiveImages re-encodes the files in a zip archive's media folder and
 * rewrites the archive. CompressBase64 re-encodes a large data-URI image and keeps whichever
 * string is shorter. Both re-encode PNGs as indexed colour and JPEGs as progressive YCbCr at
 * quality 25, and both swallow exceptions.
 */
using System;
using System.IO;
using System.IO.Compression;

using Aspose.Imaging;
using Aspose.Imaging.FileFormats.Emf;
using Aspose.Imaging.FileFormats.Jpeg;
using Aspose.Imaging.FileFormats.Png;
using Aspose.Imaging.FileFormats.Svg;
using Aspose.Imaging.FileFormats.Wmf;
using Aspose.Imaging.ImageOptions;

using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging
{
    public static class PreviewImageUtils
    {
        /// <summary>
        /// These headers go in front of re-encoded output and follow the encoder that ran, not the
        /// header src carried.
        /// </summary>
        private const string JpegPrefix = "data:image/jpeg;base64," ;
        private const string PngPrefix = "data:image/png;base64,";
        /// <summary>
        /// Marks where the base64 payload starts in a data URI.
        /// </summary>
        private const string Base64Mark = ";base64,";

        static PreviewImageUtils()
        {
            ImagingLicenser.LoadLicense();
        }

        /// <summary>
        /// Works on an extracted copy in a temp folder named from the first 8 characters of a new
        /// GUID. Each supported image in the media folder is re-encoded in place, then the folder
        /// is zipped into a second temp file with the archive's extension, which is moved over
        /// archivePath.
        /// </summary>
        public static void CompressArchiveImages(string archivePath)
        {
            string tempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString().Substring(0, 8));
            try
            {
                ZipFile.ExtractToDirectory(archivePath, tempDir);

                var mediaFolder = FindMediaFolder(tempDir);
                // With no media folder nothing is rewritten, but the finally block still removes
                // the extracted copy.
                if (mediaFolder == null)
                {
                    return;
                }

                foreach (var file in Directory.GetFiles(mediaFolder))
                {
                    // GetTempFileName creates an empty scratch file for each image, and the
                    // finally block deletes it on every path.
                    var newFile = Path.GetTempFileName();
                    try
                    {
                        using (Aspose.Imaging.Image image = Aspose.Imaging.Image.Load(file))
                        {
                            switch (image)
                            {
                                // PNGs become indexed colour with a 256-entry palette taken from
                                // ColorPaletteHelper, at compression level 9.
                                case PngImage png:
                                    png.Save(newFile, new PngOptions
                                    {
                                        CompressionLevel = 9, 
                                        Progressive = true, 
                                        ColorType = PngColorType.IndexedColor, 
                                        Palette = ColorPaletteHelper.GetCloseTransparentImagePalette(png, 256)
                                    });
                                    break;
                                case JpegImage jpeg:
                                    jpeg.Save(newFile, new JpegOptions
                                    {
                                        CompressionType = JpegCompressionMode.Progressive,
                                        ColorType = JpegCompressionColorMode.YCbCr,
                                        Quality = 25
                                    });
                                    break;
                                case SvgImage svg:
                                    SvgOptions svgOptions = new SvgOptions();
                                    svgOptions.Compress = true;
                                    svg.Save(newFile, svgOptions);
                                    break;
                                case EmfImage emf:
                                    EmfOptions emfOptions = new EmfOptions();
                                    emfOptions.Compress = true;
                                    emf.Save(newFile, emfOptions);
                                    break;
                                case WmfImage wmf:
                                    WmfOptions wmfOptions = new WmfOptions();
                                    wmfOptions.Compress = true;
                                    wmf.Save(newFile, wmfOptions);
                                    break;
                                // Unsupported formats skip to the next file. The using still
                                // disposes the image, and the finally still deletes the scratch
                                // file.
                                default:
                                    continue;
                            }
                        }
                        // Replace moves newFile onto the original name, so the entry keeps its
                        // path inside the archive. The later File.Delete then finds no file, which
                        // it ignores.
                        File.Replace(newFile, file, null);
                    }
                    catch (Exception)
                    {
                        //ignore, we'll just leave the original image
                    }
                    finally
                    {
                        File.Delete(newFile);
                    }
                }

                // This file is created outside tempDir so the new zip is not packed into itself.
                var compressedArchive = Path.Combine(Path.GetTempPath(),
                    Guid.NewGuid().ToString().Substring(0, 8) + Path.GetExtension(archivePath));
                ZipFile.CreateFromDirectory(tempDir, compressedArchive);
                File.Delete(archivePath);
                File.Move(compressedArchive, archivePath);
            }
            catch (Exception)
            {
                //ignore, we'll just leave the original archive
            }
            finally
            {
                // Lets queued finalizers run before the recursive delete, which fails while an
                // extracted file is still open.
                GC.WaitForPendingFinalizers();
                if (Directory.Exists(tempDir))
                {
                    Directory.Delete(tempDir, true);
                }
            }
        }

        /// <summary>
        /// Searches subfolders at every depth and returns the first whose own name is media in any
        /// letter case, for example tempDir/word/media or tempDir/ppt/Media. Returns null if none
        /// matches.
        /// </summary>
        private static string FindMediaFolder(string rootDir)
        {
            var allFolder = Directory.GetDirectories(rootDir, "*", SearchOption.AllDirectories);
            foreach (var folder in allFolder)
            {
                if (Path.GetFileName(folder).Equals("media", StringComparison.OrdinalIgnoreCase))
                {
                    return folder;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns src itself when src is null, under 50000 characters, lacks the marker, or will
        /// not decode or load, or when the re-encoded string is not shorter. Any image that is not
        /// PNG is cast to JpegImage, so other formats end in the catch. Example: a 120000-character
        /// PNG URI that re-encodes to 70000 characters returns the 70000-character string.
        /// </summary>
        public static string CompressBase64(string src)
        {
            try
            {
                if (src.Length < 50000)
                {
                    return src;
                }

                var indexOf = src.IndexOf(Base64Mark, StringComparison.Ordinal);
                if (indexOf == -1)
                {
                    return src;
                }

                var base64Str = src.Substring(indexOf + Base64Mark.Length).Trim();
                var bytes = Convert.FromBase64String(base64Str);
                using (var memoryStream = new MemoryStream(bytes))
                using (var image = Aspose.Imaging.Image.Load(memoryStream))
                {
                    switch (image)
                    {
                        case PngImage png:
                            var compressedPng = CompressImage(png);
                            // The comparison uses whole string lengths, header included, and a tie
                            // keeps src.
                            return src.Length <= compressedPng.Length ? src : compressedPng;
                        default:
                            var compressedJpeg = CompressImage((JpegImage)image);
                            return src.Length <= compressedJpeg.Length ? src : compressedJpeg;
                    }
                }
            }
            catch (Exception)
            {
                return src;
            }
        }

        private static string CompressImage(PngImage image)
        {
            var palette = ColorPaletteHelper.GetCloseTransparentImagePalette(image, 256);
            using (var newStream = new MemoryStream())
            {
                image.Save(newStream, new PngOptions
                {
                    CompressionLevel = 9,
                    Progressive = true,
                    ColorType = PngColorType.IndexedColor,
                    Palette = palette
                });

                return PngPrefix + Convert.ToBase64String(newStream.ToArray());
            }
        }

        private static string CompressImage(JpegImage image)
        {
            using (var newStream = new MemoryStream())
            {
                image.Save(newStream, new JpegOptions
                {
                    CompressionType = JpegCompressionMode.Progressive,
                    ColorType = JpegCompressionColorMode.YCbCr,
                    Quality = 25
                });

                return JpegPrefix + Convert.ToBase64String(newStream.ToArray());
            }
        }
    }
}
