/*
 * Before DOCX extraction, loads the original Word file with Aspose and saves it as OOXML at the
 * input path the extractor reads. It then sets a fixed ID on the last dependency file. The
 * constructor applies the Aspose license, so the first tweaker can be created before anything else
 * has loaded it.
 */
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Aspose.Words;

namespace Garletor.FileTypeSupport.Filters.Doc
{
	internal class DocPreTweaker : AbstractFilePreTweaker
	{
		private readonly ExtensionToAsposeFormatMapper _extensionToAsposeFormatMapper;

		public DocPreTweaker()
		{
			_extensionToAsposeFormatMapper = new ExtensionToAsposeFormatMapper();
			AsposeLicenser.LoadLicense();
		}

		protected override void Tweak(IPersistentFileConversionProperties properties)
		{
			string extension = Path.GetExtension(properties.OriginalFilePath);
			SaveFormat saveFormat = _extensionToAsposeFormatMapper.Map(extension);
			Document doc = new Document(properties.OriginalFilePath);
			// Reads from OriginalFilePath and writes to InputFilePath, so the original file is
			// left unchanged. For "a.dot" Map gives Dotx, for "a.doc" Docx.
			doc.Save(properties.InputFilePath, saveFormat);
			SetPreTweakedDependencyFileId(properties);
		}

		private static void SetPreTweakedDependencyFileId(IPersistentFileConversionProperties properties)
		{
			// Only the last dependency file, if any, gets the ID. With an empty list nothing
			// changes.
			var dependencyFile = properties.DependencyFiles.LastOrDefault();
			if (dependencyFile != null)
			{
				dependencyFile.Id = "PreTweak.Docx.DependencyFileId";
			}
		}
	}
}
