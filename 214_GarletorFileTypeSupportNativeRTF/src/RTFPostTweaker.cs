/*
 * Converts generated output back to RTF. Tweak opens the file the DOCX generator wrote at
 * OutputFilePath, saves it over that same path in RTF format, and then runs the base tweak.
 */
using Aspose.Words;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RTF
{
    internal class RTFPostTweaker : AbstractFilePostTweaker
    {
        public RTFPostTweaker()
        {
            AsposeLicenser.LoadLicense();
        }

        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            var outputFilePath = outputFileProperties.OutputFilePath;

            var document = new Document(outputFilePath);

            document.Save(outputFilePath, SaveFormat.Rtf);
            base.Tweak(outputFileProperties);
        }
    }
}
