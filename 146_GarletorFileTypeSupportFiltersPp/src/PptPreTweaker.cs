/*
 * Re-saves the original presentation with Aspose.Slides to the conversion's input path, in a
 * format chosen from the original extension. It then gives the last dependency file a fixed
 * pre-tweak id.
 */
using System.IO;
using System.Linq;
using Aspose.Slides.Export;
using Aspose.Slides;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ppt
{
    internal class PptPreTweaker : AbstractFilePreTweaker
    {
        private readonly ExtensionToAsposeFormatMapper _extensionToAsposeFormatMapper;

        public PptPreTweaker()
        {
            _extensionToAsposeFormatMapper = new ExtensionToAsposeFormatMapper();
            // Loaded in the constructor, so it is in place before any Tweak call opens a
            // presentation.
            AsposeLicenser.LoadLicense();
        }

        protected override void Tweak(IPersistentFileConversionProperties properties)
        {
            var extension = Path.GetExtension(properties.OriginalFilePath);
            // Path.GetExtension keeps the leading dot, so Map receives values such as ".ppt".
            SaveFormat targetFormat = _extensionToAsposeFormatMapper.Map(extension);

            using (var presentation = new Presentation(properties.OriginalFilePath))
            {
                presentation.Save(properties.InputFilePath, targetFormat);
            }

            SetPreTweakedDependencyFileId(properties);
        }

        private static void SetPreTweakedDependencyFileId(IPersistentFileConversionProperties properties)
        {
            // Only the last dependency file is relabelled; with none, nothing changes.
            var preTweakedDependencyFile = properties.DependencyFiles.LastOrDefault();
            if (preTweakedDependencyFile != null)
            {
                preTweakedDependencyFile.Id = "PreTweak.Pptx.DependencyFileId";
            }
        }
    }
}
