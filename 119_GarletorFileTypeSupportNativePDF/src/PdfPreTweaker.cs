using System.Linq;
using Aspose.Pdf;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.PDF
{
    /// <summary>
    /// Runs before extraction and writes a Word copy of the original PDF to the input path, which the Word extractor
    /// then opens. The component licence is loaded first.
    /// </summary>
    internal class PdfPreTweaker : AbstractFilePreTweaker
    {
        public PdfPreTweaker()
        {
            AsposeLicenser.LoadLicense();
        }

        protected override void Tweak(IPersistentFileConversionProperties properties)
        {
            using (var document = new Document(properties.OriginalFilePath))
            {
                document.Save(properties.InputFilePath, SaveFormat.DocX);
            }

            SetPreTweakedDependencyFileId(properties);
        }

        /// <summary>
        /// Marks the last dependency file, if there is one, with the Word filter's pre-tweak id so later steps can
        /// find the converted copy.
        /// </summary>
        private static void SetPreTweakedDependencyFileId(IPersistentFileConversionProperties properties)
        {
            var dependencyFileProperties = properties.DependencyFiles.LastOrDefault();
            if (dependencyFileProperties != null)
            {
                dependencyFileProperties.Id = "PreTweak.Docx.DependencyFileId";
            }
        }
    }
}
