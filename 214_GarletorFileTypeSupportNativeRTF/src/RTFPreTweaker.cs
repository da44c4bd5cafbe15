/*
 * Converts the RTF source to DOCX so that the DOCX filter can extract it. Tweak reads
 * OriginalFilePath with Aspose.Words, writes DOCX to InputFilePath without changing the original,
 * and then relabels a dependency file.
 */
using System.Linq;
using Aspose.Words;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RTF
{
    internal class RTFPreTweaker : AbstractFilePreTweaker
    {
        public RTFPreTweaker()
        {
            AsposeLicenser.LoadLicense();
        }

        protected override void Tweak(IPersistentFileConversionProperties properties)
        {
            var document = new Document(properties.OriginalFilePath);
            document.Save(properties.InputFilePath, SaveFormat.Docx);

            SetPreTweakedDependencyFileId(properties);
        }

        private static void SetPreTweakedDependencyFileId(IPersistentFileConversionProperties properties)
        {
            // Only the last dependency entry gets the fixed id, and an empty list is left
            // unchanged.
            var dependencyFileProperties = properties.DependencyFiles.LastOrDefault();
            if (dependencyFileProperties != null)
            {
                dependencyFileProperties.Id = "PreTweak.Docx.DependencyFileId";
            }
        }
    }
}
