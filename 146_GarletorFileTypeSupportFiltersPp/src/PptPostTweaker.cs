using System.IO;
using Aspose.Slides;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ppt
{
	/// <summary>
	/// Writes the translated presentation, generated as PowerPoint Open XML, back in the
	/// PowerPoint 97-2003 format its output file's extension names.
	/// </summary>
	internal class PptPostTweaker : AbstractFilePostTweaker
	{
		private readonly ExtensionToAsposeFormatMapper _extensionToAsposeFormatMapper;

		public PptPostTweaker()
		{
			_extensionToAsposeFormatMapper = new ExtensionToAsposeFormatMapper();
			AsposeLicenser.LoadLicense();
		}

		protected override void Tweak(INativeOutputFileProperties outputFileProperties)
		{
			string filePath = outputFileProperties.OutputFilePath;
			var saveFormat = _extensionToAsposeFormatMapper.MapBack(Path.GetExtension(filePath));
			using (var presentation = new Presentation(filePath))
			{
				presentation.Save(filePath, saveFormat);
			}
			base.Tweak(outputFileProperties);
		}
	}
}
