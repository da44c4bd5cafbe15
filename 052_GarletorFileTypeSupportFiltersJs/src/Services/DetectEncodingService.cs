/*
 * Picks a file's encoding from a byte order mark in its first four bytes. DetectEncodingBasedOnBom
 * resets the shared _encodingPair, lets SetEncoding fill it with Certain on a match, and falls
 * back to UTF-8 marked Likely when no mark matches. IsUtf8BomPresent does the same read but checks
 * only the UTF-8 mark.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
	internal class DetectEncodingService : IDetectEncodingService
	{
		private readonly IFileService _fileService;
		/// <summary>
		/// Reset on each DetectEncodingBasedOnBom call and changed in place by SetEncoding.
		/// </summary>
		private Pair<Codepage, DetectionLevel> _encodingPair;

		public DetectEncodingService(IFileService fileService)
		{
			_fileService = fileService;
		}

		public Pair<Codepage, DetectionLevel> DetectEncodingBasedOnBom(string filePath)
		{
			_encodingPair = new Pair<Codepage, DetectionLevel>(new Codepage(), DetectionLevel.Unknown);

			byte[] bom;
			int bufferSize;
			using (var sourceFile = _fileService.Open(filePath))
			{
				if (!sourceFile.CanSeek)
				{
					// A non-seekable stream returns the reset pair, an empty Codepage with
					// Unknown, not the UTF-8 fallback.
					return _encodingPair;
				}

				bom = new byte[4];
				// Read may return fewer than four bytes for short files, so bufferSize gates each
				// check below.
				bufferSize = sourceFile.Read(bom, 0, 4);
			}

			// UTF-32 LE is tested before UTF-16 LE because its mark FF FE 00 00 begins with FF FE,
			// so those four bytes would otherwise be taken as UTF-16 LE.
			if (IsUtf8WithBom(bom, bufferSize))
			{
				SetEncoding(65001);
			}
			else if (IsUtf32LeWithBom(bom, bufferSize))
			{
				SetEncoding(12000);
			}
			else if (IsUtf32BeWithBom(bom, bufferSize))
			{
				SetEncoding(12001);
			}
			else if (IsUtf16LeWithBom(bom, bufferSize))
			{
				SetEncoding(1200);
			}
			else if (IsUtf16BeWithBom(bom, bufferSize))
			{
				SetEncoding(1201);
			}

			if (_encodingPair.First.Encoding == null)
			{
				_encodingPair = new Pair<Codepage, DetectionLevel>(new Codepage(System.Text.Encoding.UTF8), DetectionLevel.Likely);
			}

			return _encodingPair;
		}

		public bool IsUtf8BomPresent(string sourceFilePath)
		{
			if (string.IsNullOrEmpty(sourceFilePath))
			{
				return false;
			}

			byte[] bom;
			int bufferSize;
			using (var sourceFile = _fileService.Open(sourceFilePath))
			{
				if (!sourceFile.CanSeek)
				{
					return false;
				}

				bom = new byte[4];
				bufferSize = sourceFile.Read(bom, 0, 4);
			}

			return IsUtf8WithBom(bom, bufferSize);
		}

		private void SetEncoding(int code)
		{
			_encodingPair.First = new Codepage(System.Text.Encoding.GetEncoding(code));
			_encodingPair.Second = DetectionLevel.Certain;
		}

		private static bool IsUtf8WithBom(byte[] bom, int bufferSize)
		{
			return bufferSize >= 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF;
		}

		private static bool IsUtf16LeWithBom(byte[] bom, int bufferSize)
		{
			return bufferSize >= 2 && bom[0] == 0xFF && bom[1] == 0xFE;
		}

		private static bool IsUtf16BeWithBom(byte[] bom, int bufferSize)
		{
			return bufferSize >= 2 && bom[0] == 0xFE && bom[1] == 0xFF;
		}

		private static bool IsUtf32LeWithBom(byte[] bom, int bufferSize)
		{
			return bufferSize >= 4 && bom[0] == 0xFF && bom[1] == 0xFE && bom[2] == 0x00 && bom[3] == 0x00;
		}

		private static bool IsUtf32BeWithBom(byte[] bom, int bufferSize)
		{
			return bufferSize >= 4 && bom[0] == 0x00 && bom[1] == 0x00 && bom[2] == 0xFE && bom[3] == 0xFF;
		}
	}
}
