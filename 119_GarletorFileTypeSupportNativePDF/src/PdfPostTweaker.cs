using System.IO;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.PDF
{
    /// <summary>
    /// Runs after generation: the Word generator has written the translated Word document under the original PDF's
    /// name, and no step writes a PDF again, so the document is given its Word extension (an older file of that name
    /// is replaced).
    /// </summary>
    internal class PdfPostTweaker : AbstractFilePostTweaker
    {
        protected override void Tweak(INativeOutputFileProperties outputFileProperties)
        {
            var outputFilePath = outputFileProperties.OutputFilePath;
            var wordFilePath = Path.ChangeExtension(outputFilePath, ".docx");

            if (wordFilePath != outputFilePath)
            {
                if (File.Exists(wordFilePath))
                {
                    File.Delete(wordFilePath);
                }
                File.Move(outputFilePath, wordFilePath);
                outputFileProperties.OutputFilePath = wordFilePath;
            }

            base.Tweak(outputFileProperties);
        }
    }
}
