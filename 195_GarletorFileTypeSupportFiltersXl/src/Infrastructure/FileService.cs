/*
 * Wraps file-system, XML reader and writer, zip and encoding-detection calls behind IFileService.
 * The XML readers and writers it creates have namespace processing turned off, so prefixed names
 * are handled literally. BaseStream holds the underlying stream of the most recently opened
 * reader. Encoding detection falls back to UTF-8 whenever the result is not certain.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
	internal class FileService : IFileService
	{
		public Stream BaseStream { get; private set; }

		public bool Exists(string path)
		{
			return File.Exists(path);
		}

		public XmlTextReader Open(string path)
		{
			var reader = new StreamReader(path);
			// Overwritten on each Open, so it always refers to the last file opened.
			BaseStream = reader.BaseStream;
			return new XmlTextReader(reader) { Namespaces = false };
		}

		public XmlTextReader Open(string path, Codepage suggestedCodepage)
		{
			var reader = new StreamReader(path, suggestedCodepage.Encoding);
			BaseStream = reader.BaseStream;
			return new XmlTextReader(reader) { Namespaces = false };
		}

		public Pair<Codepage, DetectionLevel> DetectEncoding(string nativeFilePath, Language suggestedSourceLanguage,
			Codepage suggestedCodepage, out bool hasUtf8Bom)
		{
			Encoding encoding = null;
			// Registers the code-pages provider so legacy encodings are available through
			// Encoding.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

			// With no suggestion, detection runs with a null hint.
			if (suggestedCodepage != null)
			{
				encoding = suggestedCodepage.Encoding;
			}

			var pair = FileEncoding.Detect(nativeFilePath, encoding, out string _, out hasUtf8Bom);

			// Only a Certain result is passed through. Any weaker level is replaced by UTF-8
			// reported as Certain, while hasUtf8Bom keeps the value set by Detect.
			if (pair.Second == DetectionLevel.Certain)
			{
				return pair;
			}
			else
			{
				//by default if we cant find an encoding then we need to import UTF-8
				return new Pair<Codepage, DetectionLevel>(new Codepage(new UTF8Encoding()), DetectionLevel.Certain);
			}
		}

		public DateTime GetLastWriteTimeUtc(string nativeFilePath)
		{
			return File.GetLastWriteTimeUtc(nativeFilePath);
		}

		public XmlTextWriter Write(string outputFilePath, Encoding encoding)
		{
			// Formatting.None writes no indentation or extra whitespace between elements.
			return new XmlTextWriter(outputFilePath, encoding) { Formatting = Formatting.None, Namespaces = false };
		}

		public long GetFileSize(string filePath) =>  new FileInfo(filePath).Length;

		public string[] GetDirectoryFiles(string directoryPath, string searchPattern) => Directory.GetFiles(directoryPath, searchPattern);

		public string ExtractZip(string zipFilePath) => Zip.Extract(zipFilePath);

		public void CompressZip(string directoryPath, string targetZip) => Zip.Compress(directoryPath, targetZip);

		/// <summary>
		/// Passing true replaces an existing target file.
		/// </summary>
		public void CopyFileOver(string source, string target) => File.Copy(source,target,true);

		public void DeleteFile(string filePath) => File.Delete(filePath);

		/// <summary>
		/// Recursive delete, so the folder is removed together with its contents.
		/// </summary>
		public void DeleteDirectory(string directoryPath) => Directory.Delete(directoryPath, true);

		public Stream WritePreview(string outputFilePath)
		{
			// File.Create truncates an existing file at that path.
			return File.Create(outputFilePath);
		}
	}
}
