/*
 * Shrinks an image held as a base64 data-URI string by re-encoding it. CompressBase64 decodes the
 * payload after the base64 marker. If sampled pixels show transparency it re-encodes as a
 * colour-quantized PNG, otherwise as a low-quality JPEG, and keeps whichever string is shorter.
 * Any decode or encode failure returns the input unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
	public static class PreviewImageUtils
	{
		private const string JpegPrefix = @"data:image/jpeg;base64,";
		private const string PngPrefix = @"data:image/png;base64,";
		private const string Base64Mark = @";base64,";

		/// <summary>
	    /// Compress Base64 icon to reduce file size
	    /// </summary>
	    /// <param name="src">Base64 icon source</param>
	    /// <returns>Compressed Base64 icon source</returns>
	    public static string CompressBase64(string src)
		{
			try
			{
				// Strings under 50,000 characters skip decoding. A null input throws here, and the
				// catch returns it as null.
				if (src.Length < 50000) return src;

				int dataIndex = src.IndexOf(Base64Mark, StringComparison.Ordinal);
				if (dataIndex == -1) return src;

				string clearBase64 = src.Substring(dataIndex + Base64Mark.Length).Trim();
				using (MemoryStream sourceStream = new MemoryStream(Convert.FromBase64String(clearBase64)))
				{
					using (Bitmap bitmap = (Bitmap)Image.FromStream(sourceStream))
					{
						if (HasTransparency(bitmap))
						{
							string png = ConvertToPngWithQuantizedColors(bitmap);
							// The original is kept unless re-encoding, counting the new data-URI
							// prefix, gives a shorter string.
							return src.Length > png.Length ? png : src;
						}

						string result = ConvertToCompressedJpeg(bitmap);
						return src.Length > result.Length ? result : src;
					}
				}
			}
			catch (Exception)
			{
				return src;
			}
		}

		internal static bool HasTransparency(Bitmap image)
		{
			// Images without the alpha flag count as opaque without reading any pixels.
			if ((image.Flags & (int)ImageFlags.HasAlpha) == 0) return false;

			bool hasTransparency = false;
			// Samples a grid of at most 50 by 50 pixels. For example, width 120 gives xStep 50 and
			// xMul 2, so x positions 0, 2 … 98.
			int xStep = Math.Min(image.Width, 50);
			int xMul = image.Width/xStep;
			int yStep = Math.Min(image.Height, 50);
			int yMul = image.Height/yStep;
			//for performance:
			for (int x = 0; x < xStep && !hasTransparency; ++x)    //not going to last pixel - pixel may be far from image top-left corner
			{
				int xPos = x*xMul;
				for (int y = 0; y < yStep && !hasTransparency; ++y)
				{
					int yPos = y*yMul;
					byte a = image.GetPixel(xPos, yPos).A;
					// Any sampled alpha below 200 counts as transparent and ends both loops.
					if (a < 200) hasTransparency = true;
				}
			}
			return hasTransparency;
		}

		private static string ConvertToCompressedJpeg(Image image)
		{
			using (MemoryStream imageStream = new MemoryStream())
			{
				// First throws if no JPEG encoder is present, and CompressBase64 catches that.
				ImageCodecInfo jpegEncoder = ImageCodecInfo.GetImageEncoders().First(e => e.MimeType == @"image/jpeg");
				EncoderParameters encoderParameters = new EncoderParameters(1)
				{
					Param =
					{
						[0] = new EncoderParameter(Encoder.Quality, 25L)
					}
				};
				image.Save(imageStream, jpegEncoder, encoderParameters);

				return JpegPrefix + Convert.ToBase64String(imageStream.ToArray());
			}
		}

		private static string ConvertToPngWithQuantizedColors(Bitmap image)
		{
			// Quantizing the colours to a palette lets the PNG encode smaller.
			nQuant.WuQuantizer smallit = new nQuant.WuQuantizer();

			using (Image reduced = smallit.QuantizeImage(image))
			{
				using (MemoryStream imageStream = new MemoryStream())
				{
					reduced.Save(imageStream, ImageFormat.Png);
					return PngPrefix + Convert.ToBase64String(imageStream.ToArray());
				}
			}
		}

	}
}
