/*
 * Detects a file's codepage and a detection level from a suggested encoding, and also reports the
 * line-break type and whether there is a UTF-8 BOM.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding
{
	public interface IFileEncodingService
	{
		Pair<Codepage, DetectionLevel> Detect(string filePath, Encoding suggestedEncoding, out string lineBreakType, out bool hasUtf8Bom);
	}
}
