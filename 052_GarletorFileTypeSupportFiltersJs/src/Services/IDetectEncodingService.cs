/*
 * Contract for finding a file's encoding from its byte order mark, or only whether it has a UTF-8
 * mark.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
	public interface IDetectEncodingService
	{
		Pair<Codepage, DetectionLevel> DetectEncodingBasedOnBom(string filePath);

		bool IsUtf8BomPresent(string sourceFilePath);
	}
}
