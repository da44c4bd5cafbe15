/*
 * Rewrites the DOCX generator's output file in place, in the binary Word format chosen by the
 * file's extension, then runs the base post-tweak.
 */
using System.IO;
using Aspose.Words;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Doc
{
	internal class DocPostTweaker : AbstractFilePostTweaker
	{
		private readonly ExtensionToAsposeFormatMapper _extensionToAsposeFormatMapper;

		public DocPostTweaker()
		{
			_extensionToAsposeFormatMapper = new ExtensionToAsposeFormatMapper();
			AsposeLicenser.LoadLicense();
		}

		protected override void Tweak(INativeOutputFileProperties outputFileProperties)
		{
			string filePath = outputFileProperties.OutputFilePath;
			string extension = Path.GetExtension(filePath);
			// MapBack picks the binary format: ".dot" gives Dot and every other extension gives
			// Doc, so "out.wps" is saved as Doc.
			SaveFormat saveFormat = _extensionToAsposeFormatMapper.MapBack(extension);
			Document doc = new Document(filePath);
			// The file is loaded and saved under the same path, so the OOXML content is replaced
			// on disk before base.Tweak runs.
			doc.Save(filePath, saveFormat);
			base.Tweak(outputFileProperties);
		}
	}
}
